using System.IO;
using UnityEngine;
using Xunit;

public class SaveTest {
    [Fact]
    public void ShiyoureiSaveThenLoadGiveTheSaveBack_AndNullWhereNothingIsSaved() {
        Directory.SetCurrentDirectory(HostRun.NewFolder());
        ATitole title = new GameObject("Title").AddComponent<ATitole>();
        Assert.Null(title.ShiyoureiLoad());
        title.ShiyoureiSave(new SaveDatas { name = "Hana", sukoaM = 125 });
        SaveDatas loaded = title.ShiyoureiLoad();
        Assert.Equal(("Hana", 125), (loaded.name, loaded.sukoaM));
        Assert.True(File.Exists("PlayerPrefs.json"));
    }
}
