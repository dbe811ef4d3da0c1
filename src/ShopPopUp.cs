/*
 * A pop-up whose intro and outro are exactly the inherited slide-in and slide-out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnionAssets.FLE;
using SA.Common.Pattern;

public class ShopPopUp : PopUpBase
{
    public override void MakeIntro()
    {
        base.MakeIntro();
    }

    public override void MakeOutro()
    {
        base.MakeOutro();
    }
}
