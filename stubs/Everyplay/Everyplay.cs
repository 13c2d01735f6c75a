// Stand-in for the Everyplay SDK (video recording and sharing, a server): recording is never supported, so nothing is recorded or shared.
using System;

public static class Everyplay
{
    public static event Action<int> UploadDidStart;
    public static event Action WasClosed;

    public static bool IsRecordingSupported() { return false; }
    public static bool IsReadyForRecording() { return false; }
    public static bool IsRecording() { return false; }
    public static bool IsPaused() { return false; }

    public static void StartRecording() { }
    public static void StopRecording() { }
    public static void PauseRecording() { }
    public static void ResumeRecording() { }
    public static void SetMetadata(string key, object value) { }
    public static void PlayLastRecording() { }
    public static void ShowSharingModal() { }
}
