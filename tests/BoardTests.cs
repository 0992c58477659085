/*
 * Plays the ten boards through the host's key, wait, click and drag commands and checks turns,
 * dice, ladders, snakes, menus, the camera and the drawn route. Most tests begin with Board, which
 * loads a board and closes its opening story. Many then set a token's cheat distance with Warp, so
 * that one key press moves it a known number of squares. Turn and outcome are read from
 * TurnManager's static flags, and squares through Position, which reflects on the routePosition
 * static of the board's StoneN class. Game restores every static and seeds the random generator
 * before each test, so throws and positions start the same each time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoardTests : Game
{
    [Theory]
    [InlineData(1, 2)]
    [InlineData(2, 3)]
    [InlineData(3, 4)]
    [InlineData(4, 2)]
    [InlineData(5, 3)]
    [InlineData(6, 4)]
    [InlineData(7, 4)]
    [InlineData(8, 2)]
    [InlineData(9, 3)]
    [InlineData(10, 4)]
    public void BoardIsPlayedToAWinThatUnlocksTheNextMapAndToALoss(int board, int opponent)
    {
        // Player one warps 20 squares with Backslash at each of its turns while the others throw
        // by themselves, so the printout must show player two's throw and the fourth player's turn
        // ending before the win.
        Board(board);
        Warp(1, 20);
        var played = Play(() => TurnManager.win || TurnManager.lose, "Backslash");
        Assert.True(TurnManager.win);
        Assert.Contains("Player2 Rolled Is", played);
        Assert.Contains("End Turn4", played);
        // The victory sound is expected within the next 20 seconds, and the end story and the win
        // menu must then both be active.
        Assert.Contains("sound: victory", Run("wait 20"));
        Assert.True(Shown("EndStoryWin") && Shown("EscMenuSceneMap1"));
        // A win sets LevelManager's static flag for the next board, looked up by name through
        // reflection; board 10 has no next one.
        Assert.True(board == 10 || (bool)typeof(LevelManager).GetField("Level" + (board + 1)).GetValue(null));
        // Board 1's win menu names its button NextMapBT and the others NextMap; after board 10 the
        // button leads back to map selection.
        Run("click " + (board == 1 ? "NextMapBT" : "NextMap"));
        Assert.Equal(board == 10 ? "SelectMap" : Scenes.BoardScene(board + 1), Scene);
        Assert.False(TurnManager.win);

        // The second round replays the board with player one throwing normally with Space while
        // the given opponent warps 20 squares with G on each of its turns.
        Board(board);
        Warp(opponent, 20);
        Play(() => TurnManager.win || TurnManager.lose, "Space", opponent);
        Assert.True(TurnManager.lose);
        Assert.Contains("sound: lose", Run("wait 20"));
        Assert.True(Shown("EndStoryLose") && Shown("EscMenuSceneMap1UnPass"));
        Run("click BackToSelectMenuBT", "wait 0.1");
        Assert.Equal("SelectMap", Scene);
        // Going back to map selection leaves player one to move, clears the loss and puts the
        // opponent's token back on square 0.
        Assert.True(TurnManager.P1 && !TurnManager.lose && Position(board, opponent) == 0);
    }

    [Theory]
    [InlineData(3, 2)]
    [InlineData(3, 3)]
    [InlineData(7, 3)]
    public void AnOpponentPastTheEndOpensTheLoseMenu(int board, int opponent)
    {
        // Only the loss is awaited here; the lose sound and the lose menu must follow it.
        Board(board);
        Warp(opponent, 20);
        Play(() => TurnManager.lose, "Space", opponent);
        Assert.Contains("sound: lose", Run("wait 20"));
        Assert.True(Shown("EscMenuSceneMap1UnPass"));
    }

    [Theory]
    [InlineData(1, 3, 44, 37, 1)]
    [InlineData(2, 10, 18, 58, 5)]
    [InlineData(3, 2, 26, 52, 17)]
    [InlineData(3, 8, 19, 38, 33)]
    [InlineData(4, 3, 58, 21, 17)]
    [InlineData(5, 9, 15, 19, 8)]
    [InlineData(5, 17, 52, 55, 41)]
    [InlineData(6, 6, 24, 37, 26)]
    [InlineData(7, 4, 12, 15, 1)]
    [InlineData(8, 19, 33, 32, 2)]
    [InlineData(9, 4, 32, 29, 2)]
    [InlineData(10, 1, 19, 23, 3)]
    [InlineData(10, 7, 12, 28, 22)]
    public void ATokenOnALaddersFootClimbsAndOneOnASnakesHeadFalls(int board, int foot, int top, int head, int tail)
    {
        // Each row gives board, ladder foot, ladder top, snake head and snake tail; warping foot
        // squares from square 0 puts player one exactly on the ladder's foot.
        Board(board);
        Warp(1, foot);
        // The wait is 0.3 s per warped square, 0.2 s per square climbed and 0.5 s spare: for board
        // 1, 3 × 0.3 + 41 / 5 + 0.5 = 9.6 s.
        var climbed = Run("key Backslash", "wait " + (foot * 0.3 + (top - foot) / 5f + 0.5f));
        Assert.Contains("sound: Ladder", climbed);
        Assert.Equal(top, Position(board, 1));
        // The token rests at x equal to its square number, with y and z zero.
        Assert.Equal(new Vector3(top, 0, 0), GameObject.Find("Stone1").transform.position);
        Assert.True(TurnManager.P2);

        // Player two is still on square 0, so warping head squares lands it on the snake's head;
        // its wait follows the same rule, 37 × 0.3 + 36 / 5 + 0.5 = 18.8 s on board 1.
        Warp(2, head);
        var fell = Run("key G", "wait " + (head * 0.3 + (head - tail) / 5f + 0.5f));
        Assert.Contains("sound: SnakeEat", fell);
        Assert.Equal(tail, Position(board, 2));
        // Falling down a snake still hands the turn on, to player three.
        Assert.True(TurnManager.P3);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    public void BoardMenusStartTheStoryTogglePauseWithEscapeAndRestart(int board)
    {
        Board(board);
        // Board has already clicked StartStoryBT, so the story panel is gone and the game is not
        // paused.
        Assert.False(Shown("StartStory") || Shown("EscMenuSceneMap1UnPass"));
        // After player one's warp and 9 seconds the turn has moved on, and Escape opens the pause
        // menu.
        Run("key Backslash", "wait 9", "key Escape");
        Assert.True(Shown("EscMenuSceneMap1UnPass") && !TurnManager.P1);
        Run("key Escape");
        Assert.False(Shown("EscMenuSceneMap1UnPass"));
        // Restarting reloads the same board with its story shown again, player one to move and the
        // token back on square 0.
        Run("key Escape", "click ReStartBT");
        Assert.Equal(Scenes.BoardScene(board), Scene);
        Assert.True(Shown("StartStory") && TurnManager.P1 && Position(board, 1) == 0);
    }

    [Fact]
    public void PlayerOneThrowsWithSpaceTheOthersByThemselvesAndTheBottomFaceGivesTheNumber()
    {
        Board(1);
        // Player one's die waits for Space: two seconds without it print no throw.
        Assert.DoesNotContain("Rolled", Run("wait 2"));
        var thrown = Run("key Space", "wait 3.5");
        var number = int.Parse(On<Text>("DiceNumber").text);
        Assert.Contains("Player1 Rolled Is " + number, thrown);
        // By the check-zone test below, face Side k lying in the zone reads 7 − k, so number n
        // pairs with Side(7 − n), whose height is checked to three decimals.
        Assert.Equal(2.5f, GameObject.Find("Side" + (7 - number)).transform.position.y, 3);
        // Player two throws without any key within ten more seconds.
        Assert.Contains("Player2 Rolled Is", Run("wait 10"));
    }

    [Theory]
    [InlineData("Side1", 6)]
    [InlineData("Side2", 5)]
    [InlineData("Side3", 4)]
    [InlineData("Side4", 3)]
    [InlineData("Side5", 2)]
    [InlineData("Side6", 1)]
    public void CheckZoneReadsTheFaceInsideItOnlyWhileTheDieRests(string face, int number)
    {
        // The zone and the face are both built at the origin, so the face's position lies inside
        // the trigger's unit box.
        var zone = new GameObject("DiceCheckZone");
        zone.AddComponent<Collider>().isTrigger = true;
        zone.AddComponent<DiceCheckZoneScriptMap3>();
        new GameObject(face).AddComponent<Collider>();
        // While the static die velocity is nonzero the number stays 0, the value Game restored
        // before the test.
        DiceScriptMap3.diceVelocity = new Vector3(0, 1, 0);
        Engine.Frame();
        Assert.Equal(0, DiceNumberTextScript.diceNumber);
        DiceScriptMap3.diceVelocity = Vector3.zero;
        Engine.Frame();
        // At rest, face Side k gives 7 − k: Side1 gives 6.
        Assert.Equal(number, DiceNumberTextScript.diceNumber);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void ATokenThatClimbsFrom31To75OnTheLastBoardPlaysOn(int player)
    {
        Board(10);
        Warp(player, 31);
        // Play stops once the token stands on square 75; player one warps with Backslash, any
        // other player is the opponent warping with G while player one throws with Space.
        Play(() => Position(10, player) == 75, player == 1 ? "Backslash" : "Space", player == 1 ? 0 : player);
        Run("wait 1");
        // A second later neither win nor lose is set, so reaching 75 does not end the game.
        Assert.False(TurnManager.win || TurnManager.lose);
    }

    [Theory]
    [InlineData(3, 3.2, 10)]
    [InlineData(9, 8.5, 35)]
    public void CheatKeysWarpTokensAndRRestartsTheBoard(int board, double wait, int square)
    {
        Board(board);
        // No Warp here: Backslash moves player one by the token's own WarpPos, which after the
        // given wait leaves it on the given square.
        Run("key Backslash", "wait " + wait);
        Assert.True(TurnManager.P2 && Position(board, 1) == square);
        // R prints the reload of the current board scene, after which player two stands on square
        // 0.
        Assert.Contains("scene " + Scenes.BoardScene(board), Run("key R"));
        Assert.Equal(0, Position(board, 2));
    }

    [Fact]
    public void CameraOrbitsTheBoardOnARightDragAndTheNameLabelFacesIt()
    {
        Board(1);
        var camera = GameObject.Find("Main Camera").transform;
        var before = camera.position;
        Run("wait 0.1");
        // Without input the camera stays put.
        Assert.Equal(before, camera.position);
        Run("drag 10 5");
        Assert.NotEqual(before, camera.position);
        // The orbit keeps the camera 20 units from the Board object.
        Assert.Equal(20f, (camera.position - GameObject.Find("Board").transform.position).magnitude(), 3);
        Run("wait 0.02");
        var label = GameObject.Find("Name").transform;
        // The label's forward vector, scaled by its distance to the camera, must equal the offset
        // to the camera, so the label points straight at it.
        Assert.Equal(camera.position - label.position, label.forward * (camera.position - label.position).magnitude());
    }

    [Fact]
    public void RouteIsDrawnAsGreenLinesFromNodeToNode()
    {
        Board(6);
        Run("wait 0.02");
        // After one short wait Gizmos.Lines holds 120 lines.
        Assert.Equal(120, Gizmos.Lines.Count);
        Assert.All(Gizmos.Lines, line => Assert.Equal(Color.green, line.color));
        // The fifth line joins the nodes at x = 4 and x = 5, so each line runs from one node to
        // the next along x.
        Assert.Equal((new Vector3(4, 0, 0), new Vector3(5, 0, 0)), (Gizmos.Lines[4].from, Gizmos.Lines[4].to));
    }
}
