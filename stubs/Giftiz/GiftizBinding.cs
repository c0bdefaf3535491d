// Stand-in for the Giftiz rewards plug-in, an outside service: a mission complete prints one line.
using System;

public static class GiftizBinding {
    public enum GiftizButtonState { None, Regular, Badge, Warning }

    public static GiftizButtonState giftizButtonState = GiftizButtonState.None;

    public static void missionComplete() { Console.WriteLine("giftiz: mission complete"); }
}
