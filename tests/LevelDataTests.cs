/*
 * Plays every level from 1 to GameData.MaximumLevel by its stored solution, each on a fresh Board
 * loaded from Levels.Load. It first checks the level's index and size, and expects no ending
 * before the last swipe and exactly one LevelSuccess after it.
 */
using System.Linq;
using Xunit;

public class LevelDataTests
{
    [Fact]
    public void EveryLevelIsWonByItsStoredSolution()
    {
        for (int level = 1; level <= GameData.MaximumLevel; level++)
        {
            var board = new Board(n => Levels.Load(Scenes.TileSpriteAsset()), level);
            // The lookup index is zero-based, so level n is read at n - 1.
            CandyLevelData data = board.Tiles.LevelDataController.GetCurrentLevelData(level - 1);
            Assert.Equal(level, data.LevelIndex);
            Assert.InRange(data.NumberOfRows, 1, 8);
            Assert.InRange(data.NumberOfCols, 1, data.Multiplxer);

            foreach (SolutionData step in data.SolutionDataList)
            {
                Assert.Empty(board.Endings);
                board.Swipe(step.RowIndex, step.ColIndex, step.SwipeDirection);
            }

            Assert.True(board.Endings.SequenceEqual(new[] { LevelCompleteScenario.LevelSuccess }), "level " + level);
        }
    }
}
