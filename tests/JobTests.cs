using System.Linq;
using UnityEngine.StandIn;
using Xunit;

public class JobTests : GameTest
{
    [Fact]
    public void J1_LogIn()
    {
        Login();
        var login = Received<C2SLogin>();
        Assert.Equal("0player1", login.Account);
        Assert.True(GameStateManager.inst.IsInState("Main"));
        Assert.Equal(ModelPlayer.inst.info.Name, Text("PanelMain/textName"));
    }
}
