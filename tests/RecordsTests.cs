/*
 * Checks that lists of HotPixelSer, GuideLogSer and CalibrationStep survive an XmlSerializer round
 * trip with every field intact. RoundTrip writes the value to a string and reads it back with a
 * serializer of the same type, so a field the serializer skips comes back as its default and fails
 * the tuple comparison.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SteadyStarEngine;
using Xunit;

public class RecordsTests
{
    static T RoundTrip<T>(T value)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, value);
        return (T)serializer.Deserialize(new StringReader(writer.ToString()));
    }

    [Fact]
    public void RecordsComeBackFromXmlWithEveryField()
    {
        List<HotPixelSer> pixels = RoundTrip(new List<HotPixelSer> { new HotPixelSer(3, 4, 1.5f), new HotPixelSer(640, 480, 0.25f) });
        // Two records with distinct values catch fields that are lost, swapped or reordered.
        Assert.Equal(new[] { (3, 4, 1.5f), (640, 480, 0.25f) }, pixels.ConvertAll(p => (p.X, p.Y, p.Factor)));

        List<GuideLogSer> log = RoundTrip(new List<GuideLogSer> { new GuideLogSer(10, 0.5f, -0.25f, 1.75f, -2f), new GuideLogSer(20, 1f, 2f, 3f, 4f) });
        Assert.Equal(new[] { (10, 0.5f, -0.25f, 1.75f, -2f), (20, 1f, 2f, 3f, 4f) }, log.ConvertAll(g => (g.T, g.CX, g.CY, g.EX, g.EY)));

        List<CalibrationStep> steps = RoundTrip(new List<CalibrationStep> { new CalibrationStep { x = 1.5f, y = -2.5f, date = 100f }, new CalibrationStep { x = 7f, y = 8f, date = 200.5f } });
        Assert.Equal(new[] { (1.5f, -2.5f, 100f), (7f, 8f, 200.5f) }, steps.ConvertAll(s => (s.x, s.y, s.date)));
    }
}
