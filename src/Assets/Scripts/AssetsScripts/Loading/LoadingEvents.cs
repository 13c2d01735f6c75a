/*
 * Declares empty loading event classes that take all their members from their Base classes.
 */
namespace RenleDor.AEX {
    public class AddLoadingOperationsCount : AddLoadingOperationsCountBase {
    }

    public class IntroFinishedEvent : IntroFinishedEventBase {
    }

    public class LoadingProgressEvent : LoadingProgressEventBase {
    }
}
