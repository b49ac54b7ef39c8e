/*
 * Checks two savers. Two SimpleSaver components with the same file name see each other's data
 * across primitives, a list and a dictionary, and deleting through one clears it for the other.
 * SaverPlayerPrefs stores each value in PlayerPrefs under its saveTag, an underscore and the key.
 * Savers with different tags are kept apart, and a long is refused with a warning.
 */
using System.Collections.Generic;
using BrivaVia;
using UnityEngine;
using Xunit;

public class SaverTests : SceneTest
{
    [Fact]
    public void SimpleSaverReadsBackFromSameFileAndDeletes()
    {
        GameObject scene = Obj("Scene");
        SimpleSaver first = Obj("First", scene).AddComponent<SimpleSaver>();
        SimpleSaver second = Obj("Second", scene).AddComponent<SimpleSaver>();
        // Both savers point at one file, so what first writes, second must read back.
        first.filename = second.filename = "Test.txt";
        scene.SetActive(true);

        first.Save(7, "int");
        first.Save(1.5f, "float");
        first.Save(true, "bool");
        first.Save("hi", "string");
        // This value is beyond the int range, so it checks that a long is stored without
        // narrowing.
        first.Save(12345678901234L, "long");
        first.Save(new List<string> { "a", "b" }, "list");
        first.Save(new Dictionary<string, int> { { "x", 1 }, { "y", 2 } }, "dict");

        Assert.Equal(7, second.Load<int>("int"));
        Assert.Equal(1.5f, second.Load<float>("float"));
        Assert.True(second.Load<bool>("bool"));
        Assert.Equal("hi", second.Load<string>("string"));
        Assert.Equal(12345678901234L, second.Load<long>("long"));
        Assert.Equal(new[] { "a", "b" }, second.LoadList<string>("list"));
        Assert.Equal(2, second.LoadDictionary<string, int>("dict")["y"]);
        Assert.True(second.Exists("long"));
        Assert.False(second.Exists("never"));

        // Deleting through second must also clear what first sees, since both use the same file.
        second.DeleteSave();
        Assert.False(first.SaveExists());
        Assert.False(first.Exists("int"));
    }

    [Fact]
    public void PlayerPrefsSaverPrefixesKeysAndWarnsOnLong()
    {
        GameObject scene = Obj("Scene");
        SaverPlayerPrefs saver = Obj("Saver", scene).AddComponent<SaverPlayerPrefs>();
        saver.saveTag = "P1";
        SaverPlayerPrefs other = Obj("Other", scene).AddComponent<SaverPlayerPrefs>();
        other.saveTag = "P2";
        scene.SetActive(true);

        saver.Save(3, "i");
        saver.Save(2.5f, "f");
        saver.Save("s", "s");
        saver.Save(true, "b");
        // The keys are read straight from PlayerPrefs: saving 3 under "i" with tag P1 lands at
        // P1_i, and true is held as the int 1.
        Assert.Equal((3, 2.5f, "s", 1), (PlayerPrefs.GetInt("P1_i"), PlayerPrefs.GetFloat("P1_f"), PlayerPrefs.GetString("P1_s"), PlayerPrefs.GetInt("P1_b")));
        Assert.Equal((3, 2.5f, "s", true), (saver.Load<int>("i"), saver.Load<float>("f"), saver.Load<string>("s"), saver.Load<bool>("b")));
        // other has tag P2, so it looks under P2_i and finds nothing.
        Assert.False(other.Exists("i"));

        // long is not a supported type here, so saving it only warns and stores nothing under
        // P1_l.
        saver.Save(5L, "l");
        Assert.Contains("Warning: Unsupported type by SaverPlayerPrefs", Log);
        Assert.False(saver.Exists("l"));
    }
}
