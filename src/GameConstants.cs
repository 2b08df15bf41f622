/*
 * Enums shared across the apps for menu choices, screen and game states, clock and rumble modes,
 * calculator key kinds and memory-game directions. They carry no values beyond their names.
 */
namespace _360MegaAppPackHD
{
    public enum options
    {
        setAlarm,
        Analog,
        Digital,
        returnToMenu,
        returnToRumbleLoungeMenu,
        FullBlast,
        Pulse,
        HappyEnding,
        Reset,
        ResetAP,
        Swedish,
        Shiatsu,
        Quit,
        Custom,
        Game,
        resetMemory,
        Pounding
    }

    public enum ToggleType
    {
        optionBased,
        integerBased
    }

    public enum IntegerUse
    {
        maxNumber
    }

    public enum logoStatus8bit
    {
        fadingIn,
        waiting,
        fadingOut,
        fadeComplete
    }

    public enum loungeStatus
    {
        mainMenu,
        auto,
        manual
    }

    public enum multiplayerStatus
    {
        getReady,
        getSet,
        go,
        playing,
        ending,
        results
    }

    public enum singleplayerStatus
    {
        level,
        getReady,
        getSet,
        go,
        playing,
        ending,
        results
    }

    public enum moveType
    {
        down,
        up
    }

    /// <summary>
    /// The fortune teller's two states: flashing while the white flash runs, and waiting for A
    /// otherwise.
    /// </summary>
    public enum fortuneStatus
    {
        flashing,
        waiting
    }

    /// <summary>
    /// Fade phase of an app screen; the calculator and the fortune teller set fadingOut to leave,
    /// and the fortune teller draws at full strength only at fadeComplete.
    /// </summary>
    public enum status
    {
        fadingOut,
        fadingIn,
        fadeComplete
    }

    /// <summary>
    /// Passed to the Menu constructor to pick which app's menu is built, e.g. type.calculator.
    /// </summary>
    public enum type 
    {
        clock,
        rumbleLoungeMain,
        rumbleLoungeFullControl,
        rumbleLoungeAuto,
        randomNumberGenerator,
        fortuneTeller,
        calculator,
        buttonmash,
        arrowpanic,
        main,
        memory
    }

    public enum clockType 
    {
        analog,
        digital
    }

    public enum autoRumbleType
    {
        constant,
        pulse,
        happyEndings,
        Swedish,
        Shiatsu,
        pounding
    }

    /// <summary>
    /// number keys carry their digit in CalcButton.value; every other kind has a fixed label and
    /// action.
    /// </summary>
    public enum calcButtonType
    {
        number,
        add,
        subtract,
        multiply, 
        divide,
        equals,
        clear,
    }

    public enum buttonMashStatus { intro, mainMenu, singlePlayer, mpEndurance, mpGoal };

    public enum gameStatus { 
        display,
        setup,
        pattern,
        play, 
        playerDisplay, 
        results, 
        nextPlayer, 
        correctButton, 
        gameOver, 
        failure 
    }

    public enum roundStatus { success, failure }

    public enum memoryStatus { mainMenu, playing }

    public enum memoryButton { up, down, left, right, none }
}
