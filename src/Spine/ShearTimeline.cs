/*
 * Applies keyed bone shear to one bone at a given time, using the same frame layout and
 * interpolation as the inherited translate data. Each key is an offset from the bone's setup
 * shear.
 */
using System;

namespace Spine {
	public class ShearTimeline : TranslateTimeline {
		public ShearTimeline (int frameCount)
			: base(frameCount) {
		}

		override public int PropertyId {
			get { return ((int)TimelineType.Shear << 24) + boneIndex; }
		}

		override public void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha, bool setupPose, bool mixingOut) {
			Bone bone = skeleton.bones.Items[boneIndex];
			float[] frames = this.frames;
			// Before the first key, the bone is reset to setup shear only when setupPose is set.
			if (time < frames[0]) {
				if (setupPose) {
					bone.shearX = bone.data.shearX;
					bone.shearY = bone.data.shearY;
				}
				return;
			}

			float x, y;
			if (time >= frames[frames.Length - TranslateTimeline.ENTRIES]) { // Time is after last frame.
				x = frames[frames.Length + TranslateTimeline.PREV_X];
				y = frames[frames.Length + TranslateTimeline.PREV_Y];
			} else {
				// Interpolate between the previous frame and the current frame.
				int frame = Animation.BinarySearch(frames, time, TranslateTimeline.ENTRIES);
				x = frames[frame + TranslateTimeline.PREV_X];
				y = frames[frame + TranslateTimeline.PREV_Y];
				float frameTime = frames[frame];
				float percent = GetCurvePercent(frame / TranslateTimeline.ENTRIES - 1, 1 - (time - frameTime) / (frames[frame + TranslateTimeline.PREV_TIME] - frameTime));

				x = x + (frames[frame + TranslateTimeline.X] - x) * percent;
				y = y + (frames[frame + TranslateTimeline.Y] - y) * percent;
			}
			if (setupPose) {
				// From setup pose, the offset is scaled by alpha and added to setup shear.
				bone.shearX = bone.data.shearX + x * alpha;
				bone.shearY = bone.data.shearY + y * alpha;
			} else {
				// Otherwise the current shear moves a fraction alpha toward setup plus offset:
				// setup 10, offset 20, current 15 and alpha 0.5 give 15 + (30 - 15) * 0.5 = 22.5.
				bone.shearX += (bone.data.shearX + x - bone.shearX) * alpha;
				bone.shearY += (bone.data.shearY + y - bone.shearY) * alpha;
			}
		}
	}
}
