/*
 * Drives the menu scenes and the TextMesh Pro sample scene by clicks, hovers, typing and dropdown
 * picks, and checks which panels are active, which scene loads and what texts and sounds result.
 * Each test begins in the scene Host.Start leaves the game in, since Game starts the host anew;
 * tests that need another scene load it first. Unlocks are set directly on LevelManager's static
 * flags, which Game resets before every test. The phone validator is also called directly, without
 * a field.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MainMenuOpensAndClosesItsPanelsLoadsScenesAndQuits()
    {
        Run("click StartStoryBT");
        Assert.False(Shown("StartStory"));
        Run("click BTSerpent");
        // The credits open with three objects, and all three must close together.
        Assert.True(Shown("Credit") && Shown("BGblack") && Shown("BTExitCredit"));
        Run("click BTExitCredit");
        Assert.False(Shown("Credit") || Shown("BGblack") || Shown("BTExitCredit"));
        Run("click TutorialBT");
        Assert.True(Shown("Tutorial"));
        Run("click CloseTutorialBT", "click MultiBT");
        Assert.False(Shown("Tutorial"));
        Assert.True(Shown("Multi"));
        Run("click CloseMultilBT");
        Assert.False(Shown("Multi"));
        // Opening character selection prints its scene load.
        Assert.Contains("scene ChoseCharacter", Run("click BTChoseCharacter"));
        Run("click BTApplyCharacter", "click BTStart");
        Assert.Equal("SelectMap", Scene);
        // Quitting is observed through Engine.QuitRequested.
        Run("load MenuScene", "click BTQuit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MapSelectLoadsEachBoardAndGoesBackToTheMenuAfterASixthOfASecond()
    {
        // Levels 2 to 10 are unlocked through reflection so that every map button loads its board.
        for (var n = 2; n <= 10; n++) typeof(LevelManager).GetField("Level" + n).SetValue(null, true);
        for (var n = 1; n <= 10; n++)
        {
            Run("load SelectMap", "click Map" + n + "BT");
            Assert.Equal(Scenes.BoardScene(n), Scene);
        }
        // The back button loads the menu after a delay: still SelectMap at 0.13 s, MenuScene by
        // 0.18 s, which brackets a sixth of a second, about 0.167 s.
        Run("load SelectMap", "click BackToMenuSceneBT", "wait 0.13");
        Assert.Equal("SelectMap", Scene);
        Run("wait 0.05");
        Assert.Equal("MenuScene", Scene);
    }

    [Fact]
    public void LocksOfUnlockedLevelsAreHiddenAndALockedOneTakesTheClickOfItsMap()
    {
        // Only level 5 is unlocked by hand; level 1 shows no lock without it.
        LevelManager.Level5 = true;
        Run("click BTStart");
        Assert.True(new[] { 1, 5 }.All(n => !Shown("MapLevel" + n)));
        // The MapLevelN objects are the locks; a locked map's click plays the lock sound and stays
        // on SelectMap.
        Assert.True(new[] { 2, 3, 4, 6, 10 }.All(n => Shown("MapLevel" + n)));
        Assert.Contains("sound: ButtonFX Lock", Run("click Map6BT"));
        Assert.Equal("SelectMap", Scene);
        Run("click Map5BT");
        Assert.Equal("map5", Scene);
    }

    [Fact]
    public void CharacterSelectEndsGreyedOutAndTheChosenSkinIsOnPlayerOnesToken()
    {
        Run("click BTChoseCharacter");
        // At the first character the previous button is disabled, and the host reports a click on
        // it as not interactable.
        Assert.False(On<Button>("previous").interactable);
        Assert.Contains("not interactable", Run("click previous"));
        // Nine clicks on next reach index 9, the last character; two clicks back then land on
        // index 7, checked below.
        for (var i = 0; i < 9; i++) Run("click next");
        Assert.False(On<Button>("next").interactable);
        Assert.True(On<Button>("previous").interactable);
        Run("click previous", "click previous");
        // Exactly one of the skins tissue and pink is active at this point.
        Assert.True(Shown("tissue") ^ Shown("pink"));
        Assert.Equal(7, playerSelection.IndexCharacter);
        // After applying, the board shows the pink skin and neither player nor viking.
        Run("click BTApplyCharacter", "load Map2", "wait 0.1");
        Assert.True(Shown("pink"));
        Assert.False(Shown("player") || Shown("viking"));
    }

    [Fact]
    public void MusicIsKeptThroughTheMenuScenesOnceAndDroppedOnABoard()
    {
        var music = GameObject.Find("GameMusic");
        Run("click BTStart", "click BackToMenuSceneBT", "wait 0.2", "click BTChoseCharacter");
        // The music object found at the start must be the only one tagged GameMusic after
        // returning to the menu and going on, so the repeated menu load leaves no second copy.
        Assert.Same(music, GameObject.FindGameObjectsWithTag("GameMusic").Single());
        Run("load MenuScene", "click BTStart", "click Map1BT");
        // A board scene leaves no music object.
        Assert.Empty(GameObject.FindGameObjectsWithTag("GameMusic"));
    }

    [Fact]
    public void ButtonsSoundOnHoverAndClick()
    {
        Assert.Contains("sound: ButtonFX Hover", Run("hover BTStart"));
        Assert.Contains("sound: ButtonFX Click", Run("click BTStart"));
    }

    [Fact]
    public void DigitFieldTakesDigitsOnly()
    {
        // Letters and the minus sign are dropped as they are typed.
        Run("load TMPExamples", "type DigitField 4a2-7");
        Assert.Equal("427", On<TextMeshProUGUI>("DigitField").text);
    }

    [Theory]
    [InlineData("1234567890", "(123) 456-7890")]
    [InlineData("12x3", "(123) ")]
    [InlineData("123456789012", "(123) 456-7890")]
    public void PhoneFieldLaysDigitsOutAsAPhoneNumber(string typed, string shown)
    {
        // Digits are laid out as (123) 456-7890: a letter is dropped, the bracket and space follow
        // the third digit, and digits past the tenth are ignored.
        Run("load TMPExamples", "type PhoneField " + typed);
        Assert.Equal(shown, On<TextMeshProUGUI>("PhoneField").text);
    }

    [Fact]
    public void PhoneValidatorAddsWhatIsMissingOfTheBracketAndSpace()
    {
        foreach (var start in new[] { "(123", "(123)" })
        {
            var text = start;
            var pos = text.Length;
            // Whether or not the closing bracket is there, typing 4 at the end completes '(123) '
            // before it and leaves the caret after it, at 7.
            new TMP_PhoneNumberValidator().Validate(ref text, ref pos, '4');
            Assert.Equal(("(123) 4", 7), (text, pos));
        }
    }

    [Fact]
    public void DropdownSampleWritesTheChosenOptionsOrAnError()
    {
        Run("load TMPExamples", "click Submit");
        // Submitting with nothing chosen writes the error; after picking options 1 and 2 the label
        // lists both values.
        Assert.Equal("Error: Please make a selection", On<TextMeshProUGUI>("Label").text);
        Run("pick DropdownWithoutPlaceholder 1", "pick DropdownWithPlaceholder 2", "click Submit");
        Assert.Equal("Selected values:\n1 - 2", On<TextMeshProUGUI>("Label").text);
    }
}
