// The level select scene, h1z1 (../shared/SCENES.md).
using UnityEngine;

public static partial class Scenes
{
    static void H1z1()
    {
        var shop = Make<s0menu>("s0menu");
        shop.price = new[] { 10, 20 };
        shop.name = new[] { "Impulsor", "Mini Gun" };
        shop.desciption = new[] { "Dispara sozinho a cada 3 s.", "Rajadas depois de 10 s." };
        shop.imgPerfil = Art<Sprite>("s0menu.imgPerfil", 2);
        shop.imgfase0 = Art<Sprite>("s0menu.imgfase0", 2);
        shop.LevelLabels = new[] { Make<UnityEngine.UI.Text>("s0menu.LevelLabels[0]"), Make<UnityEngine.UI.Text>("s0menu.LevelLabels[1]") };
        // Fill must run before the next two lines, which use btBack and lding; the builder sets
        // neither, so without it both are null.
        Fill(shop);
        shop.btBack.SetActive(true);
        // loding gets its own object, which is then moved under the placeholder lding.
        Make<loding>("loding").transform.SetParent(shop.lding.transform);
    }
}
