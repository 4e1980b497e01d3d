/*
 * Starts a new game for each hero through the title's pick keys and presses X, the default key for
 * button C, checking what each hero does with it. Find waits on the objects the heroes create:
 * Kyoha's net, Ayu and Ringo's box. NewGame can run twice in one test, since it reloads the title
 * scene.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

/// <summary>Button C (X by default) for each hero.</summary>
public class SpecialTests : Play {
	/// <summary>
	/// Gives the first object of that kind under StageCtrl, or null when there is none, so Until
	/// can wait for one to appear or to go.
	/// </summary>
	static T Find<T>() => InStage<T>().Length > 0 ? InStage<T>()[0] : default;

	[Fact]
	public void SachisButtonCJumpsAndKyohasThrowsTheNet() {
		NewGame();
		HoldFor(10, X);
		// For sachi X is a jump, lifting her above the ground at -2.55.
		Assert.True(PosY > -2.3f);

		NewGame(RightArrow);
		Assert.Equal(Option.eTroubleshooter.kyoha, SysData.GetTroubleshooter());
		Host.Hold(X);
		Host.Step();
		Until(() => Find<ngamCtrl>() != null, 10);
		Host.Hold();
		Frames(10);
		// Kyoha throws the net and stays on the ground, so for her X does not jump.
		Assert.Equal(-2.55f, PosY, 1);
	}

	[Fact]
	public void MayuCallsAyuWhoTakesTheKeysUntilRecalled() {
		NewGame(RightArrow, RightArrow);
		Press(X);
		Until(() => Find<AyuCtrl>() != null, 10);
		float x = PosX;
		GameObject ayu = Find<AyuCtrl>().gameObject;
		float ayuX = ayu.transform.position.x;
		HoldFor(30, RightArrow);
		Assert.True(ayu.transform.position.x > ayuX + 0.5f);
		// While Ayu is out, the arrow keys move Ayu and leave the hero where she was.
		Assert.Equal(x, PosX, 2);
		Frames(20);
		Press(X);
		Until(() => Find<AyuCtrl>() == null, 10);
		HoldFor(30, RightArrow);
		// After the recall the keys move the hero again.
		Assert.True(PosX > x + 0.5f);
	}

	[Fact]
	public void RingoPlacesRidesAndBlowsUpHerBox() {
		// This clear bit is set before the title runs; the LeftArrow pick then gives ringo, as the
		// next assert checks.
		Option.InfoClear = Option.SET_MASK_CLEAR_SCH;
		NewGame(LeftArrow);
		Assert.Equal(Option.eTroubleshooter.ringo, SysData.GetTroubleshooter());
		Press(X);
		Until(() => Find<RBoxCtrl>() != null, 10);
		Frames(60);
		Vector3 box = Find<RBoxCtrl>().transform.position;
		Assert.Equal(0f, Find<RBoxCtrl>().GetComponent<Rigidbody2D>().velocity.x);		// at rest on the ground
		Press(X);
		// The second X puts her on the box, within 0.2 of its x, and the box is gone within ten
		// frames.
		Assert.InRange(PosX, box.x - 0.2f, box.x + 0.2f);
		Until(() => Find<RBoxCtrl>() == null, 10);

		Frames(60);
		Press(X);
		Until(() => Find<RBoxCtrl>() != null, 10);
		Frames(30);
		// Down with X together blows the box up and leaves an RBoxExp object.
		Press(DownArrow, X);
		Until(() => Find<RBoxCtrl>() == null, 10);
		Assert.NotNull(GameObject.Find("RBoxExp(Clone)"));
	}
}
