/*
 * Builds an event controller by hand and drives story scenes through EventProc, with no title or
 * game scene loaded. A key updater feeds InfoKey each frame, and plain Text objects stand in for
 * the message and name boxes. One face Image is shared by the ash control and by every public
 * Image[] field of EventProc, so each portrait slot the scene sets has an image. The tests compare
 * the message Text with the step texts of the event lists.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventTests : Scene {
	readonly EventProc ev;
	readonly Text msg;

	public EventTests() {
		InfoKey.SetKeyDefault();
		// Without this object no presses would reach InfoKey, since no GameProc or TitleProc runs
		// here.
		Make("KeyCtrl", typeof(KeyUpdater));
		GameObject go = Make("EventCtrl", typeof(EventProc), typeof(EvAshCtrl));
		ev = go.GetComponent<EventProc>();
		ev.goWindow = new GameObject("EventWindow");
		ev.goTextMsg = Make("TextEvent", typeof(Text)).GetComponent<Text>();
		ev.goTextName = Make("TextEventName", typeof(Text)).GetComponent<Text>();
		msg = ev.goTextMsg;
		Image face = Host.Prefab(Make("Face", typeof(Image), typeof(UICharCtrl))).GetComponent<Image>();
		// GetFields with no flags gives only public fields, so each public Image[] field gets four
		// copies of the one face.
		foreach (FieldInfo f in typeof(EventProc).GetFields())
			if (f.FieldType == typeof(Image[])) f.SetValue(ev, new[] { face, face, face, face });
		go.GetComponent<EvAshCtrl>().goAsh01 = go.GetComponent<EvAshCtrl>().goAsh02 = face;
	}

	[Fact]
	public void SceneShowsItsLinesOneDecideAtATimeThenGivesTheWorldBack() {
		// Init takes its event list from the hero set here, so this must come before it.
		SysData.SetTroubleshooter(Option.eTroubleshooter.sachi);
		ev.Init();
		var steps = EventListSch.GetEventData()[2].ListStep;
		ev.StartEvent(2);
		Assert.Equal(GameInfo.States.Event, GameInfo.State);
		Assert.Equal(steps[0].Text, msg.text);
		// The line is still shown three frames later, so only a decide press moves the scene on.
		Frames(3);
		Assert.Equal(steps[0].Text, msg.text);

		Press(Option.KeyBtnA);
		// Steps flagged FlagControl show no line, so one press lands on the first step after the
		// opening one that has text.
		Assert.Equal(steps.Find(s => !s.FlagControl && s != steps[0]).Text, msg.text);
		// At most one press per step, stopping as soon as the state leaves Event.
		for (int i = 0; i < steps.Count && GameInfo.State == GameInfo.States.Event; i++) Press(Option.KeyBtnA);
		Assert.Equal(GameInfo.States.Game, GameInfo.State);
		Assert.False(ev.goWindow.activeSelf);
	}

	[Fact]
	public void InitTakesTheScenesOfTheHeroPlayed() {
		SysData.SetTroubleshooter(Option.eTroubleshooter.ringo);
		ev.Init();
		ev.StartEvent(0);
		// Choosing ringo makes Init take EventListRga instead, so event 0 opens with that list's
		// first line.
		Assert.Equal(EventListRga.GetEventData()[0].ListStep[0].Text, msg.text);
	}
}
