using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void PlayFromTheMenuLoadsTheGameAndQuitEndsIt()
    {
        Program.Begin();
        Program.Do("Play");
        Assert.Null(Object.FindObjectOfType<ButtonManager>());
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Player(Clone)").transform.position);

        Program.Begin();
        Application.quit = false;
        Program.Do("Quit");
        Assert.True(Application.quit);
    }
}
