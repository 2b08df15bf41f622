/*
 * Holds static settings and request flags shared between menus and apps. A request flag is cleared
 * by the app that acts on it, as the calculator and the fortune teller do with
 * menuReturnRequested. initialize puts every field back to its default.
 */
using System;

namespace _360MegaAppPackHD
{
    class Settings
    {
        public static clockType currentClockType;

        public static Boolean menuReturnRequested;
        public static int randomMax;

        public static Boolean rumbleLoungeMenuReturnRequested;
        public static autoRumbleType currentRumbleType;

        public static Boolean mashResetRequested;
        public static Boolean apResetRequested;

        public static Boolean gameQuitRequested;

        public static Boolean customSoundtrack;

        public static Boolean nextRequested, previousRequested;

        public static Boolean isMuted;

        public static Boolean memoryResetRequested;

        public static void initialize() 
        {
            Settings.customSoundtrack = false;
            Settings.gameQuitRequested = false;
            Settings.apResetRequested = false;
            Settings.mashResetRequested = false;
            Settings.menuReturnRequested = false;
            // Defaults are a digital clock, a maximum of 10 and pulse rumble.
            Settings.currentClockType = clockType.digital;
            Settings.randomMax = 10;
            Settings.rumbleLoungeMenuReturnRequested = false;
            Settings.currentRumbleType = autoRumbleType.pulse;

            nextRequested = false;
            previousRequested = false;

            isMuted = false;

            memoryResetRequested = false;
        }
    }
}
