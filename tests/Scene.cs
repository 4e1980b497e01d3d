using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh engine with an empty save folder for each test.
public abstract class Scene : IDisposable {
	protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

	protected Scene() {
		Host.Reset();
		Host.DataPath = dataDir;
		Host.Seed = 1;
		// the options are statics that outlive a scene, as in the game
		Option.GamePadFlag = 0;
		Option.VolumeBGM = Option.VolumeSE = 0;
		Option.InfoClear = 0;
		InfoKey.SetKeyDefault();
	}

	public void Dispose() {
		Host.Reset();
		if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
	}

	protected static GameObject Make(string name, params Type[] components) {
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>The area's objects of a kind, under the stage's object.</summary>
	protected static T[] InStage<T>() => GameObject.Find("StageCtrl").GetComponentsInChildren<T>();

	protected static void Frames(int n) { for (int i = 0; i < n; i++) Host.Step(); }

	/// <summary>Holds the keys for a frame, then releases them for one.</summary>
	protected static void Press(params KeyCode[] keys) {
		Host.Hold(keys);
		Host.Step();
		Host.Hold();
		Host.Step();
	}
}

/// <summary>Updates InfoKey each frame, as GameProc and TitleProc do in their scenes.</summary>
public class KeyUpdater : MonoBehaviour {
	void Update() => InfoKey.Update();
}
