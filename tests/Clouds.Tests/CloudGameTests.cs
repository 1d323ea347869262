/*
 * xUnit tests that start a CloudGame for one frame, then call Update on the player or on clouds
 * directly after setting the keyboard state, and check positions, rectangles and score. Each test
 * builds its own game through StartGame.
 */
using Clouds;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// MonoGame runs one Game at a time: the tests of this one class run one after another.
public class CloudGameTests
{
    // A disposed game shuts MonoGame's OpenAL down for the next game in the process, so the
    // games are left open until the test host ends.
    static CloudGame StartGame()
    {
        var game = new CloudGame();
        // Running one frame loads content, so the texture and pop sound asserted non-null below
        // exist before any test reads them.
        game.RunOneFrame();
        return game;
    }

    /// <summary>
    /// Builds the cloud from the player's own texture and rectangle, so it starts with the player's
    /// size.
    /// </summary>
    static CloudGame.Cloud WhiteCloud(CloudGame game, Vector2 position, Vector2 speed) =>
        new CloudGame.Cloud(game.PlayerCloud.CloudTexture, game.PlayerCloud.CloudRectangle, position, speed);

    [Fact]
    public void StartLoadsContentAndPutsThePlayerTopLeft()
    {
        var game = StartGame();
        Assert.NotNull(game.PopSound);
        Assert.NotNull(game.PlayerCloud.CloudTexture);
        Assert.Equal(Vector2.Zero, game.PlayerCloud.CloudPosition);
    }

    [Fact]
    public void ArrowKeysMoveThePlayerAndLeftWinsOverRight()
    {
        var game = StartGame();
        game.CurrentKeyboardState = new KeyboardState(Keys.Right, Keys.Down);
        game.PlayerCloud.Update(game);
        // From the origin, Right plus Down gives (3,3): each held arrow moves the player 3 pixels,
        // and the rectangle follows.
        Assert.Equal(new Vector2(3, 3), game.PlayerCloud.CloudPosition);
        Assert.Equal(new Point(3, 3), game.PlayerCloud.CloudRectangle.Location);

        game.CurrentKeyboardState = new KeyboardState(Keys.Left, Keys.Right);
        game.PlayerCloud.Update(game);
        // With Left and Right both held, X goes from 3 back to 0 and Y stays at 3.
        Assert.Equal(new Vector2(0, 3), game.PlayerCloud.CloudPosition);
    }

    [Fact]
    public void TouchingAWhiteCloudPopsItOnce()
    {
        var game = StartGame();
        // At (10,10) the cloud overlaps the player's rectangle at the origin.
        var cloud = WhiteCloud(game, new Vector2(10, 10), new Vector2(2, 0));
        int score = game.GameScore;

        cloud.Update(game);
        Assert.Equal(score + 1, game.GameScore);

        cloud.Update(game);
        Assert.Equal(score + 1, game.GameScore);
        // After popping, the cloud neither scores again nor drifts, despite its speed of (2,0).
        Assert.Equal(new Vector2(10, 10), cloud.CloudPosition);
    }

    [Fact]
    public void RedCloudStepsTowardsThePlayerWithoutPopping()
    {
        var game = StartGame();
        var killer = new CloudGame.KillerCloud(game.PlayerCloud.CloudTexture, game.PlayerCloud.CloudRectangle,
            new Vector2(10, -10), new Vector2(1.5f, 1.5f));
        int score = game.GameScore;

        killer.Update(game);
        // From (10,-10), a step of 1.5 on each axis moves it toward the player at the origin.
        Assert.Equal(new Vector2(8.5f, -8.5f), killer.CloudPosition);
        Assert.Equal(score, game.GameScore);
    }

    [Fact]
    public void WhiteCloudDriftsAndWrapsPastTheRightEdge()
    {
        var game = StartGame();
        var cloud = WhiteCloud(game, new Vector2(300, 300), new Vector2(2, 0));

        cloud.Update(game);
        Assert.Equal(new Vector2(302, 300), cloud.CloudPosition);

        cloud.CloudPosition.X = game.GraphicsDevice.Viewport.Width - 1;
        cloud.Update(game);
        // Width-1 plus 2 passes the right edge, so X resets to minus the texture width, fully off
        // the left side.
        Assert.Equal(-cloud.CloudTexture.Width, cloud.CloudPosition.X);
        Assert.Equal(new Point(-cloud.CloudTexture.Width, 300), cloud.CloudRectangle.Location);
    }
}
