/*
 * Runs PickHostAsync against local endpoints: one case mixes refused, failing and succeeding
 * hosts, the other has a single host that never answers.
 */
using System.Diagnostics;
using System.Net;

namespace CrossWebView.Core.Tests;

public class LineHelperTests
{
    [Fact]
    public async Task PickHostAsync_ReturnsTheHostThatAnswersWithSuccess()
    {
        // A port freed right after binding, so the request to it is refused.
        var refused = $"http://127.0.0.1:{LoopbackServer.FreePort()}/";
        var (failing, _) = LoopbackServer.Answering(HttpStatusCode.InternalServerError);
        var (answering, _) = LoopbackServer.Answering(HttpStatusCode.OK);

        var lineHelper = new LineHelper([refused, failing, answering], 5);

        Assert.Equal(answering, await lineHelper.PickHostAsync());
    }

    [Fact]
    public async Task PickHostAsync_ReturnsNullWhenNoneAnswersWithinTheTimeout()
    {
        var lineHelper = new LineHelper([LoopbackServer.Silent()], 1);

        var watch = Stopwatch.StartNew();
        Assert.Null(await lineHelper.PickHostAsync());
        // The elapsed time shows the one-second client timeout is what ended the wait.
        Assert.InRange(watch.Elapsed.TotalSeconds, 0.9, 5);
    }
}
