using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

// The forms share one UI thread culture and app.cfg, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalviRix.Tests
{
    /// <summary>
    /// The sample record (3 hammer blows of 1024 samples at 0.05 ms) and helpers to read it raw.
    /// </summary>
    static class TestData
    {
        public const int SampleLen = 1024;
        public const int FirstHammer = 180;
        public const int HammerSize = 235 + 6 * 4 * SampleLen;

        public static string Sample
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.PDT"); }
        }

        /// <summary>
        /// A path in a new empty folder.
        /// </summary>
        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pdt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// One stored channel of a blow: 0 A1, 1 A2, 2 and 3 unused, 4 E1, 5 E2.
        /// </summary>
        public static float[] Raw(string file, int blow, int channel)
        {
            byte[] bytes = File.ReadAllBytes(file);
            int p = FirstHammer + (blow - 1) * HammerSize + 235 + channel * 4 * SampleLen;
            float[] v = new float[SampleLen];
            for (int i = 0; i < SampleLen; i++)
            {
                v[i] = BitConverter.ToSingle(bytes, p + 4 * i);
            }
            return v;
        }

        public static void Close(double expected, double actual)
        {
            Assert.True(Math.Abs(expected - actual) <= 1e-4 * Math.Max(1.0, Math.Abs(expected)),
                string.Format("expected {0}, got {1}", expected, actual));
        }

        public static void Close(IList<float> expected, IList<float> actual)
        {
            Assert.Equal(expected.Count, actual.Count);
            for (int i = 0; i < expected.Count; i++)
            {
                Close(expected[i], actual[i]);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
