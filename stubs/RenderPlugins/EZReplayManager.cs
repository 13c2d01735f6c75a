// Stand-in for EZ Replay Manager (Asset Store) as the game's build of it works: the marked objects' transforms are recorded every recordingInterval, saved and loaded as bytes, and played back on clones under "EZReplayM_sParent", built by the game's GameRecordService from each object's prefab path ("{EPD}|...", "{AB}|bundle|key", else a Resources path).
using System;
using System.Collections.Generic;
using System.Linq;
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
    // The names the game also uses: PLAY of the modes is the live play (the game's objects mark themselves then), Recording the recording.
    public static class ActionMode { public const ViewMode PLAY = ViewMode.LIVE; }
    public static class Mode { public const global::ActionMode Recording = global::ActionMode.RECORD; }
    public static class eRecordModes { public const ViewMode PLAY = ViewMode.LIVE; }

    public const string ParentName = "EZReplayM_sParent";

    public class MarkedObject
    {
        public GameObject gameObject;
        public string name;
        public string prefabLoadPath;
        // per recorded position: position, rotation, scale, active (1/0); null where the object did not stand
        public List<float[]> states = new List<float[]>();
        public GameObject clone;
    }

    static EZReplayManager instance = new EZReplayManager();
    public static EZReplayManager get { get { return instance; } }
    public static EZReplayManager Instance { get { return instance; } }

    // A new world: nothing marked, recorded or played.
    public static void Reset() { instance = new EZReplayManager(); }

    public float recordingInterval = 0.1f;
    public int replay_broken_int;
    public Action<int> OnReplayStep;
    public readonly List<MarkedObject> marked = new List<MarkedObject>();
    public int replaySpeed;
    public int maxPositions;

    ViewMode view = ViewMode.LIVE;
    global::ActionMode action = global::ActionMode.STOPPED;
    GameObject parent;
    float sinceSample, position;
    int shown = -1;
    bool exitOnFinished;

    public EZRMode getCurrentMode() { return new EZRMode(view, action); }
    public global::ActionMode getCurrentAction() { return action; }
    public int getMaxPositions() { return maxPositions; }
    public int getCurrentPosition() { return Mathf.FloorToInt(position + 0.001f); }

    public void mark4Recording(GameObject go, string prefabLoadPath = "")
    {
        if (go == null || marked.Any(m => m.gameObject == go)) return;
        var m = new MarkedObject { gameObject = go, name = go.name, prefabLoadPath = prefabLoadPath };
        for (int i = 0; i < maxPositions; i++) m.states.Add(null);
        marked.Add(m);
    }

    public void record()
    {
        switchModeTo(ViewMode.LIVE);
        maxPositions = 0;
        foreach (var m in marked) m.states.Clear();
        action = global::ActionMode.RECORD;
        sinceSample = 0f;
        Sample();
        Tick();
    }

    // Plays the record on the clones from the current position: speed 0 as recorded, 1 twice as fast, -1 half as fast.
    public void play(int speed, bool playImmediately = false, bool backwards = false, bool exitOnFinished = false)
    {
        replaySpeed = speed;
        this.exitOnFinished = exitOnFinished;
        if (maxPositions == 0) return;
        if (view != ViewMode.REPLAY) switchModeTo(ViewMode.REPLAY);
        action = global::ActionMode.PLAY;
        Show(getCurrentPosition());
        Tick();
    }

    public void pause() { if (action == global::ActionMode.PLAY) action = global::ActionMode.PAUSED; }

    // Ends a recording, or sets the replay back to its first position.
    public void stop()
    {
        action = global::ActionMode.STOPPED;
        position = 0f;
        shown = -1;
        if (view == ViewMode.REPLAY) Show(0);
    }

    public void setReplaySpeed(int speed) { replaySpeed = speed; }

    // REPLAY: the live marked objects step aside for their clones; LIVE: the clones go and the live objects come back.
    public void switchModeTo(ViewMode mode)
    {
        if (mode == view) return;
        view = mode;
        if (mode == ViewMode.REPLAY)
        {
            MakeClones();
            foreach (var m in marked) if (m.gameObject != null) m.gameObject.SetActive(false);
            return;
        }
        action = global::ActionMode.STOPPED;
        position = 0f;
        foreach (var m in marked)
        {
            if (m.clone != null) UnityEngine.Object.Destroy(m.clone);
            m.clone = null;
            if (m.gameObject != null) m.gameObject.SetActive(true);
        }
    }

    public byte[] saveToStream()
    {
        var list = new JArray();
        foreach (var m in marked)
            list.Add(new JObject { ["name"] = m.name, ["prefab"] = m.prefabLoadPath, ["states"] = new JArray(m.states.Select(s => s == null ? (JToken)JValue.CreateNull() : new JArray(s))) });
        var data = new JObject { ["interval"] = recordingInterval, ["positions"] = maxPositions, ["objects"] = list };
        return Encoding.UTF8.GetBytes(data.ToString(Newtonsoft.Json.Formatting.None));
    }

    // Throws on data saveToStream did not make. The loaded record stands in the replay view, its clones made.
    public void loadFromStream(byte[] bytes)
    {
        JObject data = JObject.Parse(Encoding.UTF8.GetString(bytes));
        var loaded = new List<MarkedObject>();
        foreach (JObject o in (JArray)data["objects"])
            loaded.Add(new MarkedObject { name = (string)o["name"], prefabLoadPath = (string)o["prefab"],
                states = o["states"].Select(s => s.Type == JTokenType.Null ? null : s.ToObject<float[]>()).ToList() });
        float interval = (float)data["interval"];
        int positions = (int)data["positions"];
        switchModeTo(ViewMode.LIVE);
        recordingInterval = interval;
        maxPositions = positions;
        marked.Clear();
        marked.AddRange(loaded);
        switchModeTo(ViewMode.REPLAY);
        stop();
    }

    // Answered on the next frame; replay_broken_int tells the callback whether the data loaded (0) or not (1).
    public void loadFromStreamAsync(byte[] bytes, Action onLoaded)
    {
        NextFrame.Post(() =>
        {
            try { loadFromStream(bytes); replay_broken_int = 0; }
            catch (Exception) { replay_broken_int = 1; }
            if (onLoaded != null) onLoaded();
        });
    }

    void Tick()
    {
        PlayerLoop.Frame -= Step;
        if (action == global::ActionMode.RECORD || action == global::ActionMode.PLAY) PlayerLoop.Frame += Step;
    }

    void Step()
    {
        if (action == global::ActionMode.RECORD)
        {
            for (sinceSample += Time.deltaTime; sinceSample >= recordingInterval; sinceSample -= recordingInterval) Sample();
            return;
        }
        if (action != global::ActionMode.PLAY) { Tick(); return; }
        position = Mathf.Min(position + Time.deltaTime / recordingInterval * Mathf.Pow(2f, replaySpeed), maxPositions - 1);
        Show(getCurrentPosition());
        if (getCurrentPosition() < maxPositions - 1 || action != global::ActionMode.PLAY) return;
        action = global::ActionMode.STOPPED;
        if (exitOnFinished) switchModeTo(ViewMode.LIVE);
    }

    void Sample()
    {
        foreach (var m in marked)
        {
            var go = m.gameObject;
            if (go == null) { m.states.Add(null); continue; }
            Transform t = go.transform;
            Vector3 p = t.position, s = t.localScale;
            Quaternion r = t.rotation;
            m.states.Add(new[] { p.x, p.y, p.z, r.x, r.y, r.z, r.w, s.x, s.y, s.z, go.activeSelf ? 1f : 0f });
        }
        maxPositions++;
    }

    // The clones show the record at that position; each new position shown is reported to OnReplayStep.
    void Show(int at)
    {
        foreach (var m in marked)
        {
            if (m.clone == null) continue;
            var s = at < m.states.Count ? m.states[at] : null;
            if (s == null) { m.clone.SetActive(false); continue; }
            m.clone.transform.position = new Vector3(s[0], s[1], s[2]);
            m.clone.transform.rotation = new Quaternion(s[3], s[4], s[5], s[6]);
            m.clone.transform.localScale = new Vector3(s[7], s[8], s[9]);
            m.clone.SetActive(s[10] > 0f);
        }
        if (at == shown) return;
        shown = at;
        if (OnReplayStep != null && action == global::ActionMode.PLAY) OnReplayStep(at);
    }

    void MakeClones()
    {
        if (parent == null) parent = GameObject.Find(ParentName) ?? new GameObject(ParentName);
        foreach (var m in marked)
        {
            if (m.clone != null) continue;
            m.clone = Build(m) ?? new GameObject(m.name);
            m.clone.transform.SetParent(parent.transform, true);
        }
        shown = -1;
    }

    static GameObject Build(MarkedObject m)
    {
        string path = m.prefabLoadPath ?? "";
        if (path.StartsWith("{EPD}|")) return Builder("CreateAPrefab", path.Substring(6));
        if (path.StartsWith("{AB}|")) return Builder("CreateAPrefabFromAssetsBundle", path.Substring(5).Split('|'));
        var prefab = path.Length == 0 ? null : Resources.Load<GameObject>(path);
        return prefab == null ? null : UnityEngine.Object.Instantiate(prefab);
    }

    // The game's GameRecordService makes the objects its record names.
    static GameObject Builder(string method, params object[] args)
    {
        var service = UnityEngine.Object.FindObjectOfType(Prefabs.FindType("GameRecordService"));
        return service == null ? null : (GameObject)service.GetType().GetMethod(method).Invoke(service, args);
    }
}
