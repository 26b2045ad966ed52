using Nasty;
using Xunit;

namespace Nasty.Tests
{
    public class LevelBonusesTests
    {
        [Fact]
        public void EachAwardEarnedIsWorthFiveHundredPoints()
        {
            LevelBonuses bonuses = new LevelBonuses();
            bonuses.NoLivesLost = false;
            bonuses.Speed = true;
            bonuses.Accuracy = true;

            Assert.Equal(1000, bonuses.GetPoints());

            bonuses.ResetBonuses();
            Assert.Equal(500, bonuses.GetPoints());
        }
    }
}
