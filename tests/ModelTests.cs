/*
 * Checks the model types: change notification on CheckId, and arithmetic, oblique conversion,
 * distance and area tests on Location. It also covers TaskInfo's percentage and a save and load
 * round trip of a SaveAble subclass through a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace DataTypes.Tests
{
    public class ModelTests
    {
        public class Settings : SaveAble
        {
            public string Name { get; set; }

            public int Count { get; set; }
        }

        [Fact]
        public void PropertyChangedIsRaisedOnlyOnAChange()
        {
            CheckId check = new CheckId(false, "a");
            List<string> changed = new List<string>();
            check.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Setting Enabled and Id to the values they already hold raises nothing; the two real
            // changes raise one event each, and null counts as a change from a.
            check.Enabled = false;
            check.Id = "a";
            check.Enabled = true;
            check.Id = null;

            Assert.Equal(new[] { "Enabled", "Id" }, changed);
        }

        [Fact]
        public void LocationArithmetic()
        {
            Location a = new Location(1, 2, 30, 5);
            Location b = new Location(3, 4);

            Assert.Equal("X:4,Y:6", (a + b).ToString());
            Assert.Equal("X:-2,Y:-2", (a - b).ToString());
            Assert.Equal("X:2,Y:4", (a * 2).ToString());
            Assert.Equal("X:1.5,Y:2", (b / 2).ToString());
            // The sum keeps Angle 30 from a, yet its Z is 0.
            Assert.Equal(30, (a + b).Angle);
            Assert.Equal(0, (a + b).Z);
        }

        [Fact]
        public void LocationObliqueRoundTrip()
        {
            Location oblique = new Location(10, 5).ToOblique(45);
            Location back = oblique.ToStandard(45);

            Assert.Equal(5.00m, oblique.X);
            // Expected values are rounded to two places: 7.07 is 5 / sin 45°, and converting back
            // yields 10 and 5 again. An angle of 0 throws.
            Assert.Equal(7.07m, oblique.Y);
            Assert.Equal(10.00m, back.X);
            Assert.Equal(5.00m, back.Y);
            Assert.Throws<Exception>(() => new Location(10, 5).ToOblique(0));
        }

        [Fact]
        public void LocationDistanceAndArea()
        {
            Location origin = new Location(1, 1);

            Assert.Equal(5m, new Location(3, 4).Distance());
            Assert.Equal(5m, new Location(4, 5).Distance(origin));
            // (2, 0) lies √2 ≈ 1.41 from (1, 1) yet counts as inside with size 1, so the area is
            // not a circle of that radius. 1.5 off in X is outside, and a negative size admits
            // nothing.
            Assert.True(new Location(2, 0).InArea(origin, 1));
            Assert.False(new Location(2.5m, 1).InArea(origin, 1));
            Assert.False(new Location(1, 1).InArea(origin, -1));
        }

        [Fact]
        public void TaskInfoPercentage()
        {
            TaskInfo before = new TaskInfo();
            before.Total = 3;
            before.Complete = 1;
            TaskInfo after = new TaskInfo();
            after.Complete = 1;
            after.Total = 4;

            // 1 of 3 gives the whole number 33, and setting Complete before Total still yields 25.
            Assert.Equal(33, before.CompletePercent);
            Assert.Equal(25, after.CompletePercent);

            // With Total 0 the percentage keeps its previous 25 and nothing throws.
            after.Total = 0;
            after.Complete = 3;
            Assert.Equal(25, after.CompletePercent);
        }

        [Fact]
        public void SaveAbleWritesJsonAndReadsItBack()
        {
            string file = Path.GetTempFileName();
            try
            {
                new Settings { Name = "plan", Count = 3 }.SaveTo(file);
                Settings loaded = new Settings().LoadFrom<Settings>(file);

                Assert.Equal("plan", loaded.Name);
                Assert.Equal(3, loaded.Count);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
