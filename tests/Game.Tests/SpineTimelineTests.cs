/*
 * Checks that a ScaleTimeline multiplies the bone's setup scale by the scale it interpolates
 * between keys: at 1.25, keys (1, 2) at time 1 and (3, 4) at time 2 give 1.5 and 2.5, so the scale
 * becomes 0.75 and 2.5.
 */
using Spine;
using Xunit;

public class SpineTimelineTests
{
    [Fact]
    public void ScaleBetweenTwoKeysIsInterpolatedOnTheSetupScale()
    {
        var skeleton = new Skeleton();
        skeleton.bones.Add(new Bone(new BoneData { scaleX = 0.5f, scaleY = 1f }));
        var timeline = new ScaleTimeline(2);
        new float[] { 1f, 1f, 2f, 2f, 3f, 4f }.CopyTo(timeline.frames, 0);

        timeline.Apply(skeleton, 0f, 1.25f, null, 1f, false, false);

        Assert.Equal(0.75f, skeleton.bones.Items[0].scaleX, 4);
        Assert.Equal(2.5f, skeleton.bones.Items[0].scaleY, 4);
    }
}
