using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void PaintBoughtIsSavedAndLoadedAtTheNextStart()
    {
        Utilsss.ins.total_Diamonds = 12;
        var menu = Menu();
        menu.GotoShop();
        menu.askToPrchs_Red();
        menu.purchase_Yes();

        var saved = Utilsss.DeserializeObject();
        Assert.Equal(2, saved.total_Diamonds);
        Assert.True(saved.SimpleTaxiRedClrPurchased);
        Assert.Equal("simpleTextures[1]", menu.Simple_Taxi_Parts[0].GetComponent<UnityEngine.MeshRenderer>().materials[0].mainTexture.name);
    }
}
