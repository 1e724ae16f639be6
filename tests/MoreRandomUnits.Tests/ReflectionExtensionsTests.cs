/*
 * Checks the SLMAStandalone extension helpers: reading, writing and copying fields by name,
 * whole-object copies, substring key lookup in a dictionary, and copying components and hide flags
 * on GameObjects.
 */
using System.Collections.Generic;
using Landfall.TABS;
using SLMAStandalone;
using UnityEngine;
using Xunit;

public class ReflectionExtensionsTests
{
    /// <summary>
    /// The private field shows that the helpers reach non-public members.
    /// </summary>
    private class Sample
    {
        private int secret = 1;
        public string label = "a";
        public int Count { get; set; }
    }

    [Fact]
    public void GetFieldAndSetFieldReachAPrivateField()
    {
        var sample = new Sample();

        // SetField returns its receiver, so calls can be chained.
        Assert.Same(sample, sample.SetField("secret", 7));
        Assert.Equal(7, sample.GetField("secret"));
        Assert.Null(sample.GetField("missing"));
    }

    [Fact]
    public void CopyFieldSkipsAMissingName()
    {
        var from = new Sample { label = "b" };
        from.SetField("secret", 2);
        var to = new Sample();

        Assert.Same(to, to.CopyField("missing", from));
        Assert.Equal("a", to.label);
        // Names missing on the type are skipped while the others still copy.
        to.CopyField(new[] { "label", "missing", "secret" }, from);
        Assert.Equal("b", to.label);
        Assert.Equal(2, to.GetField("secret"));
    }

    [Fact]
    public void DeepCopyOfCopiesFieldsAndProperties()
    {
        var from = new Sample { label = "b", Count = 3 };
        from.SetField("secret", 2);

        var copy = new Sample().DeepCopyOf(from);

        // Private field, public field and auto-property values all transfer.
        Assert.Equal(("b", 3, 2), (copy.label, copy.Count, (int)copy.GetField("secret")));
    }

    [Fact]
    public void GetValTakesTheKeyOrTheLastKeyThatContainsIt()
    {
        var weapons = new Dictionary<string, int> { ["Glaive"] = 1, ["WarGlaive"] = 2, ["WarGlaivecurved"] = 3 };

        Assert.Equal(1, weapons.GetVal("Glaive"));
        // An exact key wins first, so "Glaive" gives 1 though every key contains it. "War" has no
        // exact key and matches WarGlaive and WarGlaivecurved, and the later one in insertion
        // order gives 3. No match gives the default 0.
        Assert.Equal(3, weapons.GetVal("War"));
        Assert.Equal(0, weapons.GetVal("Spear"));
    }

    [Fact]
    public void AddCopiedComponentAndHideFlagsWorkOnGameObjects()
    {
        var source = new GameObject("source").AddComponent<Explosion>();
        source.damage = 7f;
        var target = new GameObject("target");
        var child = new GameObject("child");
        child.transform.SetParent(target.transform);

        Assert.Same(target, target.AddCopiedComponent(source));
        Assert.Equal(7f, target.GetComponent<Explosion>().damage);
        // With no argument SetHideFlags sets DontSave.
        Assert.Equal(HideFlags.DontSave, source.SetHideFlags().hideFlags);
        target.transform.SetHideFlagsChildren(HideFlags.HideAndDontSave);
        // SetHideFlagsChildren reaches the child parented under target.
        Assert.Equal(HideFlags.HideAndDontSave, child.hideFlags);
    }
}
