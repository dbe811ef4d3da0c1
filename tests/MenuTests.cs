/*
 * Tests ShopPopUp sliding over Engine frames, TouchControlCrew dragging between crews,
 * TouchControlMenu keeping a follow point inside MenuBounds, and ShareAndRate's printed actions.
 * Input.touchCount and Application.platform are set by hand to choose which drags count. The
 * console output accumulates, so later checks also see earlier lines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	private static PointerEventData Drag(float pX, float pY)
	{
		return new PointerEventData { delta = new Vector2(pX, pY) };
	}

	[Fact]
	public void APopUpSlidesInOvershootingAndSlidesOutBeforeHiding()
	{
		var popUp = Make<ShopPopUp>("Shop");
		var rect = popUp.gameObject.AddComponent<RectTransform>();
		Engine.Play();
		Assert.False(popUp.gameObject.activeSelf);
		Assert.Equal(-1925, rect.anchoredPosition.x);
		popUp.MakeIntro();
		Assert.True(popUp.gameObject.activeSelf);
		var places = new List<float>();
		// 25 steps at 0.02 s each is half a second; recording every x exposes the overshoot past 0
		// before the pop-up settles.
		for (var i = 0; i < 25; i++)
		{
			Engine.Step();
			places.Add(rect.anchoredPosition.x);
		}
		Assert.True(places.Max() > 1);
		Assert.Equal(0, rect.anchoredPosition.x, 3);

		popUp.MakeOutro();
		// The slide-out takes 25 frames: the pop-up stays active through 24, then hides on the
		// 25th at +1925, opposite its start.
		Engine.Step(24);
		Assert.True(popUp.gameObject.activeSelf);
		Engine.Step();
		Assert.False(popUp.gameObject.activeSelf);
		Assert.Equal(1925, rect.anchoredPosition.x, 3);
	}

	[Fact]
	public void DraggingPicksTheNextOrPreviousCrewWithinTheLine()
	{
		// The text is one-based, so one step forward from 0 reads "2/3".
		GameManager.Instance().currentCrewNumber = 0;
		var control = Make<TouchControlCrew>("Control");
		control.cam = new GameObject("Camera").transform;
		control.crewNumberText = new GameObject("Counter").AddComponent<Text>();
		control.crewSelection = Make<CrewSelection>("Crews");
		control.crewSelection.allCrews = new Transform[3];
		for (var i = 0; i < 3; i++)
		{
			control.crewSelection.allCrews[i] = new GameObject("Crew").transform;
			control.crewSelection.allCrews[i].position = new Vector3(10 * i, 0, 0);
		}
		control.crewPopUp = Make<CrewPopUp>("Crew pop-up");
		control.crewPopUp.gameObject.AddComponent<RectTransform>();
		control.crewPopUp.crewSelection = control.crewSelection;
		Engine.Play();
		Input.touchCount = 1;
		// A drag of -400 moves the camera to x 2, that is -1/200 per unit of delta. Ending the
		// drag and one Step snap it to the next crew at x 10.
		control.OnBeginDrag(Drag(-400, 0));
		control.OnDrag(Drag(-400, 0));
		Assert.Equal(2, control.cam.position.x, 3);
		control.OnEndDrag(Drag(-400, 0));
		Engine.Step();
		Assert.Equal(10, control.cam.position.x);
		Assert.Equal("2/3", control.crewNumberText.text);

		// Dragging back lands on the first crew at once: Previous() finds none before it, and the
		// camera is at 0.
		control.OnBeginDrag(Drag(400, 0));
		control.OnDrag(Drag(400, 0));
		control.OnEndDrag(Drag(400, 0));
		Assert.False(control.crewPopUp.Previous());
		Assert.Equal(0, control.cam.position.x);

		// Two touches are ignored unless the platform is WindowsEditor, where +400 moves the
		// camera to -2 at the same scale.
		Input.touchCount = 2;
		control.OnDrag(Drag(400, 0));
		Assert.Equal(0, control.cam.position.x);
		Application.platform = RuntimePlatform.WindowsEditor;
		control.OnDrag(Drag(400, 0));
		Assert.Equal(-2, control.cam.position.x, 3);
	}

	[Fact]
	public void DraggingTheMapMovesTheFollowPointWithinTheBounds()
	{
		Make<MenuBounds>("#LevelBounds").radius = 5;
		var control = Make<TouchControlMenu>("Control");
		control.followPoint = new GameObject("Follow").transform;
		Engine.Play();
		Engine.Step();
		Input.touchCount = 1;
		// A delta of 2 moves the point 2 units along the (-x, +z) diagonal, which is 2/√2 = 1.414
		// on each axis.
		control.OnDrag(Drag(2, 0));
		Near(new Vector3(-1.414f, 0, 1.414f), control.followPoint.position);
		// Ten more would reach 12 along that diagonal, past radius 5, so the point stops at 5/√2 =
		// 3.536.
		control.OnDrag(Drag(10, 0));
		Near(new Vector3(-3.536f, 0, 3.536f), control.followPoint.position);
		Input.touchCount = 2;
		control.OnDrag(Drag(-10, 0));
		Near(new Vector3(-3.536f, 0, 3.536f), control.followPoint.position);
	}

	[Fact]
	public void SharingSendsTheLevelsStarsAndRatingOpensTheStore()
	{
		Make<LevelManager>("LevelManager");
		var share = Make<ShareAndRate>("Share");
		GameManager.Instance().currentLevel = 2;
		GameManager.Instance().currentWorld = 1;
		Engine.Play();
		share.ShareTwitterInLevel();
		share.ShareFacebookInLevel();
		var text = output.ToString();
		Assert.Contains("Share on Twitter: I just reached 3 stars in level 2 world 1! Check out", text);
		Assert.Contains("Share on Facebook: I just reached 3 stars in level 2 world 1! Check out", text);
		Assert.Contains("Analytics: Action / ShareFacebook / World_1Level_2 / 0", text);

		// Neither Android share prints before the next Engine.Step; each click then gives one
		// chooser line, which makes two.
		share.OnAndroidTextSharingClick();
		share.OnSharingLevelClick();
		Assert.DoesNotContain("Android: android", output.ToString());
		Engine.Step();
		text = output.ToString();
		Assert.Contains("android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT, Check out", text);
		Assert.Contains("android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT, I just reached 3 stars", text);
		Assert.Equal(2, text.Split("currentActivity.startActivity(android.content.Intent.createChooser(android.content.Intent, Share Via))").Length - 1);

		// RateUs opens the store at once; RateUsAndQuit quits only on the fifth step, and nothing
		// shows through the first four.
		share.RateUs();
		Assert.Contains("Application: open market://details?id=de.alderen.cc3d", output.ToString());
		share.RateUsAndQuit();
		Engine.Step(4);
		Assert.DoesNotContain("Application: quit", output.ToString());
		Engine.Step();
		Assert.Contains("Application: quit", output.ToString());
	}
}
