/*
 * Each test builds a Board from text, makes one swipe or asks CanSwipeOnTile, and then checks the
 * colours, link counts, completed moves or the single ending that results.
 */
using Puralax.TileColour;
using Xunit;

/// <summary>
/// The swipe rules of TileController, in default mode (level 5), on boards made for each rule.
/// </summary>
public class TileRulesTests
{
    [Fact]
    public void SwipeOntoAnotherColourFloodsTheWholeConnectedGroupAndSpendsOneLink()
    {
        // The swipe onto the green at (0,1) turns it red along with the greens joined to it, (0,2)
        // and (1,1). The greens at (2,0) and (2,2) touch (1,1) only diagonally, so they stay
        // green, and the swiping tile's links drop from 2 to 1.
        var board = new Board("R2 G0 G0/B0 G0 B0/G0 B0 G0", TileColour.Red);

        board.Swipe(0, 0, SwipeDirection.SwipeRight);

        Assert.Equal("R1 R0 R0/B0 R0 B0/G0 B0 G0", board.Text);
        Assert.Equal(1, board.MovesCompleted);
        Assert.Empty(board.Endings);
    }

    [Fact]
    public void SwipeIntoBlankMovesTheTileWithItsLinksLessOne()
    {
        // Moving right into the blank, R3 lands at (0,1) as R2 with two link indicators, and (0,0)
        // becomes a blank with no links.
        var board = new Board("R3 . G0/G0 B0 B0", TileColour.Red);

        board.Swipe(0, 0, SwipeDirection.SwipeRight);

        Assert.Equal(TileColour.Blank, board[0, 0].TileColour);
        Assert.Equal(0, board[0, 0].LinkCount);
        Assert.Equal(TileColour.Red, board[0, 1].TileColour);
        Assert.Equal(2, board[0, 1].LinkCount);
        Assert.Equal(2, board[0, 1].LinkIndicatorList.Count);
        Assert.Equal(TileColour.Green, board[0, 2].TileColour);
    }

    /// <summary>
    /// In the first case every green turns red, matching the target. In the second the board ends
    /// all red with no links left, against a green target. In the third, B0 and Y1 remain, and Y1
    /// is walled in by blocks and the edge, so no move is left. A swipe that ends the level is
    /// expected to raise no movement-complete event.
    /// </summary>
    [Theory]
    [InlineData("R1 G0/G0 G0", TileColour.Red, LevelCompleteScenario.LevelSuccess)]
    [InlineData("R1 G0/# #", TileColour.Green, LevelCompleteScenario.LevelFailedColorMismatch)]
    [InlineData("R1 G0 #/G0 B0 #/# # Y1", TileColour.Red, LevelCompleteScenario.LevelFailedMovementStuck)]
    public void SwipeEndsInTheFirstOutcomeThatHolds(string rows, TileColour target, LevelCompleteScenario expected)
    {
        var board = new Board(rows, target);

        board.Swipe(0, 0, SwipeDirection.SwipeRight);

        Assert.Equal(new[] { expected }, board.Endings);
        Assert.Equal(0, board.MovesCompleted);
    }

    [Fact]
    public void SwipeOntoBlockSameColourOrWithNoLinksIsRefused()
    {
        // (0,0) is refused to the right onto a block, downward onto the same red, and upward past
        // the edge, while (1,0) may swipe onto green. (2,0) has no links, so it is refused with no
        // direction given, and GetTargetTile gives null for a block.
        var board = new Board("R1 # ./R1 G0 ./G0 G0 .", TileColour.Red);

        Assert.False(board.Tiles.CanSwipeOnTile(board[0, 0], SwipeDirection.SwipeRight));
        Assert.False(board.Tiles.CanSwipeOnTile(board[0, 0], SwipeDirection.SwipeBottom));
        Assert.False(board.Tiles.CanSwipeOnTile(board[0, 0], SwipeDirection.SwipeTop));
        Assert.True(board.Tiles.CanSwipeOnTile(board[1, 0], SwipeDirection.SwipeRight));
        Assert.False(board.Tiles.CanSwipeOnTile(board[2, 0]));
        Assert.Null(board.Tiles.GetTargetTile(board[0, 0], SwipeDirection.SwipeRight));
    }
}
