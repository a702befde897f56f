// Example: keys a scale and a shear timeline on one bone of the Spine stand-in and applies them at
// times between keys, at full weight and mixed at half weight (in from the setup pose, out of it).
using System;
using Spine;

static class Program
{
	static void Main()
	{
		var skeleton = new Skeleton();
		skeleton.bones.Add(new Bone(new BoneData { scaleX = 2, scaleY = 1, shearX = 10 }));
		Bone bone = skeleton.bones.Items[0];
		Console.WriteLine("setup: scale ({0}, {1}), shear ({2}, {3})", bone.data.scaleX, bone.data.scaleY, bone.data.shearX, bone.data.shearY);

		// Keys of (time, x, y): the scale flips x over the second; the shear leans both ways.
		var scale = new ScaleTimeline(2);
		new float[] { 0, 1, 1, 1, -1, 2 }.CopyTo(scale.frames, 0);
		var shear = new ShearTimeline(3);
		new float[] { 0, 0, 0, 1, 30, -20, 2, 0, 0 }.CopyTo(shear.frames, 0);
		Console.WriteLine("keys: scale t=0 (1, 1), t=1 (-1, 2); shear t=0 (0, 0), t=1 (30, -20), t=2 (0, 0)");

		foreach (var (alpha, mixingOut) in new[] { (1f, false), (0.5f, false), (0.5f, true) })
			foreach (float time in new[] { 0.25f, 0.75f, 1.5f })
			{
				scale.Apply(skeleton, 0, time, null, alpha, true, mixingOut);
				shear.Apply(skeleton, 0, time, null, alpha, true, mixingOut);
				Console.WriteLine("t={0:0.00} alpha={1}{2}: scale ({3:0.00}, {4:0.00}), shear ({5:0.0}, {6:0.0})", time, alpha,
					alpha == 1 ? "" : mixingOut ? " mixing out" : " mixing in", bone.scaleX, bone.scaleY, bone.shearX, bone.shearY);
			}
	}
}
