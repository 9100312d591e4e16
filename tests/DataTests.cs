/*
 * Checks the bottle catalogue lookups in BottlesSettings and the round trip of the random-levels
 * file under Assets/Resources, relative to the working directory.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void BottleCatalogueLooksUpRegularThenPremium()
    {
        var settings = ScriptableObject.CreateInstance<BottlesSettings>();
        settings.bottleList = new List<BottleData>
        {
            new BottleData { bottleType = EBottleType.Classic },
            new BottleData { bottleType = EBottleType.Soda, groupType = EBottleGroupType.ForCurrency }
        };
        settings.premiumBottleList = new List<BottleData>
        {
            new BottleData { bottleType = EBottleType.Classic },
            new BottleData { bottleType = EBottleType.Gold, groupType = EBottleGroupType.ForCurrency }
        };

        // Classic is in both lists and the regular entry wins. Gold is premium only, and Milk is
        // in neither, which gives null.
        Assert.Same(settings.bottleList[0], settings.GetBottleData(EBottleType.Classic));
        Assert.Same(settings.premiumBottleList[1], settings.GetBottleData(EBottleType.Gold));
        Assert.Null(settings.GetBottleData(EBottleType.Milk));
        Assert.Equal(EBottleGroupType.ForCurrency, settings.GetBottleGroupType(EBottleType.Soda));
        // Group type comes only from the regular list, so premium Gold reads Unknown even though
        // its entry says ForCurrency.
        Assert.Equal(EBottleGroupType.Unknown, settings.GetBottleGroupType(EBottleType.Gold));

        GameData.Instance.UnlockedBottles.Clear();
        Assert.False(settings.IsAllBottleForMoneyUnlocked());
        // Soda is the only regular ForCurrency bottle, so unlocking it alone makes the check true.
        GameData.Instance.UnlockedBottles.Add(EBottleType.Soda);
        Assert.True(settings.IsAllBottleForMoneyUnlocked());
    }

    [Fact]
    public void RandomLevelsComeBackInOrderFromResources()
    {
        var project = Directory.CreateTempSubdirectory().FullName;
        var previous = Directory.GetCurrentDirectory();
        // The file path is relative, so the test runs in a fresh temporary directory and restores
        // the old one in finally.
        Directory.SetCurrentDirectory(project);
        try
        {
            // With no file yet, Load gives an empty result rather than failing.
            Assert.Empty(RandomLevelsData.Load());

            Directory.CreateDirectory("Assets/Resources");
            RandomLevelsData.Save(new List<RandomLevel> { new RandomLevel(new[] { 3, 1 }), new RandomLevel(new[] { 2 }) });

            Assert.Equal(2, File.ReadAllLines("Assets/Resources/RandomLevels.json").Length);
            Assert.Equal(new[] { new[] { 3, 1 }, new[] { 2 } }, RandomLevelsData.Load().Select(l => l.roomsIndexes));
        }
        finally
        {
            Directory.SetCurrentDirectory(previous);
        }
    }
}
