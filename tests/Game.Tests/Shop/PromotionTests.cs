using System.IO;
using UnityEngine;
using Xunit;

// The top bar's promotion screen: the player's promotion figures and the QR code of the share link.
[Collection("Player")]
public class PromotionTests
{
    [Fact]
    public void PromotionShowsTheFiguresOfTheWebPageAndTheQrCodeOfTheSavedShareLink()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/shop.txt"))
        {
            run.LoginToLobby();
            // The short link the client saved on an earlier visit (30 days good): no shortening service is asked.
            const string Link = "http://127.0.0.1:16889/CAdmin/View/V_PromotionCode.aspx?PlayerID=1001";
            string save = Path.Combine(Application.persistentDataPath, "Resources", "TW", "Lobby", "Save");
            Directory.CreateDirectory(save);
            File.WriteAllText(Path.Combine(save, "1001_PromotionUrl.txt"), "{\"IsHaveUrl\":true,\"UrlString\":\"" + Link + "\",\"CreateTime\":45292.0}");

            run.Do("click " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container_Bot/Promotion");
            const string Page = GameRun.Box + "UI_Promotion/Panel_Promotion/PageList/PromotionList/";
            string screen = run.WaitFor(Page + "LabelList", "LabelList/2  label=\"8\"");
            Assert.Contains("LabelList/0  label=\"11\"", screen);
            Assert.Contains("LabelList/5  label=\"5\"", screen);
            Assert.Contains("label=\"" + Link + "\"", run.Player.Run("screen " + Page + "Link/Label"));
            Assert.StartsWith("no such object", run.Player.Run("screen " + Page + "Promotion"));

            Texture2D qr = (Texture2D)GameObject.Find(Page + "QrCodeTexture").GetComponent<UITexture>().mainTexture;
            Color32[] pixels = qr.GetPixels32();
            byte[] rgba = new byte[pixels.Length * 4];
            for (int i = 0; i < pixels.Length; i++)
            {
                rgba[i * 4] = pixels[i].r; rgba[i * 4 + 1] = pixels[i].g; rgba[i * 4 + 2] = pixels[i].b; rgba[i * 4 + 3] = pixels[i].a;
            }
            var source = new ZXing.RGBLuminanceSource(rgba, qr.width, qr.height, ZXing.RGBLuminanceSource.BitmapFormat.RGBA32);
            Assert.Equal(Link, new ZXing.BarcodeReaderGeneric().Decode(source)?.Text);
        }
    }
}
