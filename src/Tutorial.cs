/*
 * A mission step with tutorial display flags. Its empty CheckMission override means calling it
 * neither inspects targets nor notifies the mission manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MissionBase
{



    public bool showVehicleGUI = false;
    public bool connectButton = false;

    public GameObject tutorialFocus;

    public bool showMissionButton = false;

   public bool makeHole = false;

    public RectTransform holeRectTransform;

    public bool autoCheck = false;

    public bool activateCar = true;

    public float radius=5;

    public Tutorial()
    {

    }

    public override void CheckMission()
    {

    }



}
