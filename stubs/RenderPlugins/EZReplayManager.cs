// Stand-in for EZ Replay Manager (Asset Store): nothing is sampled or replayed; the mode, the speed and the marked objects are held and go through saveToStream/loadFromStream.
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;

public enum ViewMode { LIVE, REPLAY }
public enum ActionMode { STOPPED, RECORD, PLAY, PAUSED }

// What getCurrentMode() answers: it equals the ViewMode and the ActionMode it holds.
public struct EZRMode : IEquatable<EZRMode>
{
    public const ActionMode RECORDING = ActionMode.RECORD;

    public ViewMode view;
    public ActionMode action;

    public EZRMode(ViewMode view, ActionMode action) { this.view = view; this.action = action; }

    public static bool operator ==(EZRMode m, ViewMode v) { return m.view == v; }
    public static bool operator !=(EZRMode m, ViewMode v) { return m.view != v; }
    public static bool operator ==(EZRMode m, ActionMode a) { return m.action == a; }
    public static bool operator !=(EZRMode m, ActionMode a) { return m.action != a; }
    public bool Equals(EZRMode other) { return view == other.view && action == other.action; }
    public override bool Equals(object obj) { return obj is EZRMode m && Equals(m); }
    public override int GetHashCode() { return (int)view * 16 + (int)action; }
    public override string ToString() { return view + "/" + action; }
}

public class EZReplayManager
{
    // The names the game also uses for the actions.
    public static class ActionMode { public const global::ActionMode PLAY = global::ActionMode.PLAY; }
    public static class Mode { public const global::ActionMode Recording = global::ActionMode.RECORD; }
    public static class eRecordModes { public const global::ActionMode PLAY = global::ActionMode.PLAY; }

    public class MarkedObject
    {
        public GameObject gameObject;
        public string name;
        public string prefabLoadPath;
    }

    static readonly EZReplayManager instance = new EZReplayManager();
    public static EZReplayManager get { get { return instance; } }
    public static EZReplayManager Instance { get { return instance; } }

    public float recordingInterval = 0.1f;
    public int replay_broken_int;
    public Action<int> OnReplayStep;
    public readonly List<MarkedObject> marked = new List<MarkedObject>();
    public int replaySpeed;
    public int maxPositions;

    ViewMode view = ViewMode.LIVE;
    global::ActionMode action = global::ActionMode.STOPPED;

    public EZRMode getCurrentMode() { return new EZRMode(view, action); }
    public global::ActionMode getCurrentAction() { return action; }
    public int getMaxPositions() { return maxPositions; }

    public void switchModeTo(ViewMode mode) { view = mode; }

    public void record()
    {
        marked.Clear();
        maxPositions = 0;
        view = ViewMode.LIVE;
        action = global::ActionMode.RECORD;
    }

    public void play(int speed, bool playImmediately = false, bool backwards = false, bool exitOnFinished = false)
    {
        replaySpeed = speed;
        view = ViewMode.REPLAY;
        action = global::ActionMode.PLAY;
    }

    public void pause() { action = global::ActionMode.PAUSED; }
    public void stop() { action = global::ActionMode.STOPPED; }
    public void setReplaySpeed(int speed) { replaySpeed = speed; }

    public void mark4Recording(GameObject go, string prefabLoadPath = "")
    {
        marked.Add(new MarkedObject { gameObject = go, name = go == null ? null : go.name, prefabLoadPath = prefabLoadPath });
    }

    public byte[] saveToStream()
    {
        var list = new JArray();
        foreach (var m in marked) list.Add(new JObject { ["name"] = m.name, ["prefab"] = m.prefabLoadPath });
        var data = new JObject { ["interval"] = recordingInterval, ["positions"] = maxPositions, ["objects"] = list };
        return Encoding.UTF8.GetBytes(data.ToString());
    }

    // Throws on data saveToStream did not make.
    public void loadFromStream(byte[] bytes)
    {
        JObject data = JObject.Parse(Encoding.UTF8.GetString(bytes));
        var loaded = new List<MarkedObject>();
        foreach (JObject o in (JArray)data["objects"])
            loaded.Add(new MarkedObject { name = (string)o["name"], prefabLoadPath = (string)o["prefab"] });
        recordingInterval = (float)data["interval"];
        maxPositions = (int)data["positions"];
        marked.Clear();
        marked.AddRange(loaded);
        stop();
    }

    // Done at once; replay_broken_int tells the callback whether the data loaded (0) or not (1).
    public void loadFromStreamAsync(byte[] bytes, Action onLoaded)
    {
        try { loadFromStream(bytes); replay_broken_int = 0; }
        catch (Exception) { replay_broken_int = 1; }
        if (onLoaded != null) onLoaded();
    }
}
