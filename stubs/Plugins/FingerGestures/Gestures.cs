// Stand-in for the FingerGestures plug-in: only the event types whose members the game reads.
// Nothing here recognises gestures, so the game's OnPinch/OnFingerHover handlers are never sent.

public class PinchGesture
{
    public float Delta;
}

public class FingerHoverEvent
{
    // The plug-in's FingerHoverPhase enum is declared in the game's code (DevelopEngine/GameEnums.cs),
    // which this assembly cannot name, so the phase is held untyped and compared at run time.
    public dynamic Phase;
}
