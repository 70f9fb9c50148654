using UnityEngine;
using Xunit;

// The engine's scene is shared, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    [Fact]
    public void WalkMovesTheHeroAndTurnsHim()
    {
        Level level = new Level();
        movement hero = level.hero.GetComponent<movement>();
        Run(10, KeyCode.RightArrow);
        Assert.Equal(0.8f, hero.transform.position.x, 3);
        Assert.False(hero.facingLeft);
        Assert.Equal(-1f, hero.transform.localScale.x);
        Run(5, KeyCode.LeftArrow);
        Assert.Equal(0.4f, hero.transform.position.x, 3);
        Assert.True(hero.facingLeft);
        Assert.Equal(1f, hero.transform.localScale.x);
    }
}
