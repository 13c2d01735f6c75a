// Stand-in for Stan's Assets Android Native: permissions, local notifications (recorded, never shown) and the Google Play token.
using System.Collections.Generic;
using SA.Android.Manifest;
using SA.Common.Pattern;
using UnityEngine;

namespace SA.Android.Manifest
{
    public enum AN_Permission { ACCESS_FINE_LOCATION }
}

// No device here: a request is recorded, grants nothing and answers nothing.
public class PermissionsManager : Singleton<PermissionsManager>
{
    // Stand-in only, for tests: the permissions asked for.
    public readonly System.Collections.Generic.List<AN_Permission> Requested = new System.Collections.Generic.List<AN_Permission>();

    public void RequestPermissions(params AN_Permission[] permissions) { Requested.AddRange(permissions); }
}

public class AndroidNotificationBuilder
{
    public AndroidNotificationBuilder(int id, string title, string message, int time)
    {
        Id = id;
        Title = title;
        Message = message;
        Time = time;
    }

    // Stand-in only: what was built, for tests to read.
    public int Id { get; private set; }
    public string Title { get; private set; }
    public string Message { get; private set; }
    public int Time { get; private set; }
    public string SoundName { get; private set; }
    public string IconName { get; private set; }
    public string LargeIcon { get; private set; }

    public void SetSoundName(string soundName) { SoundName = soundName; }
    public void SetIconName(string iconName) { IconName = iconName; }
    public void SetLargeIcon(string largeIcon) { LargeIcon = largeIcon; }
}

public class AndroidNotificationManager : Singleton<AndroidNotificationManager>
{
    readonly List<AndroidNotificationBuilder> scheduled = new List<AndroidNotificationBuilder>();

    // Stand-in only: the notifications scheduled in this run, for tests to read. None is ever shown.
    public IList<AndroidNotificationBuilder> Scheduled { get { return scheduled.AsReadOnly(); } }

    // A notification replaces the one scheduled with the same id, as on the device.
    public void ScheduleLocalNotification(AndroidNotificationBuilder builder)
    {
        scheduled.RemoveAll(b => b.Id == builder.Id);
        scheduled.Add(builder);
        Debug.Log("Local notification scheduled, not shown: " + builder.Title + " (in " + builder.Time + " s)");
    }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
    // Only the player signed in through Social (Google Play on Android) has a token to load.
    public void LoadToken()
    {
        Debug.Log(Social.localUser.authenticated ? "Google Play: token loaded for " + Social.localUser.id : "Google Play: not signed in, no token.");
    }
}
