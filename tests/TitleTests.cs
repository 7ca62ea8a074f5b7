using System.Linq;
using Xunit;

public class TitleTests
{
    [Fact]
    public void StartWithoutTutorialDealsRandomHand()
    {
        Play.New("seed 3", "click start", "wait 0.1");
        Assert.Equal(380, Play.Data.mycards_count.Sum());
    }
}
