/*
 * Applies keyed bone scale to one skeleton bone at a given time, using the inherited two-value
 * frame layout. Each key is a multiplier of the bone's setup scale. The method picks the last key
 * pair or interpolates between two keys, then writes the result outright or blends it with the
 * setup or current scale.
 */
using System;

namespace Spine {
	public class ScaleTimeline : TranslateTimeline {
		public ScaleTimeline (int frameCount)
			: base(frameCount) {
		}

		override public int PropertyId {
			get {
				return ((int)TimelineType.Scale << 24) + boneIndex;
			}
		}

		override public void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha, bool setupPose, bool mixingOut) {
			Bone bone = skeleton.bones.Items[boneIndex];
			float[] frames = this.frames;
			// Before the first key, the bone is reset to setup scale only when setupPose is set;
			// otherwise it is left untouched.
			if (time < frames[0]) {
				if (setupPose) {
					bone.scaleX = bone.data.scaleX;
					bone.scaleY = bone.data.scaleY;
				}
				return;
			}

			float x, y;
			if (time >= frames[frames.Length - TranslateTimeline.ENTRIES]) { // Time is after last frame.
				// The offsets are added to the array length, so they index back into the final
				// entry.
				x = frames[frames.Length + TranslateTimeline.PREV_X] * bone.data.scaleX;
				y = frames[frames.Length + TranslateTimeline.PREV_Y] * bone.data.scaleY;
			} else {
				// Interpolate between the previous frame and the current frame.
				int frame = Animation.BinarySearch(frames, time, TranslateTimeline.ENTRIES);
				x = frames[frame + TranslateTimeline.PREV_X];
				y = frames[frame + TranslateTimeline.PREV_Y];
				float frameTime = frames[frame];
				// Fraction of the way from the earlier key to this one: earlier key at 1.0, this
				// key at 2.0 and time 1.25 give 1 - (-0.75 / -1) = 0.25, which is then shaped by
				// the earlier key's curve.
				float percent = GetCurvePercent(frame / TranslateTimeline.ENTRIES - 1, 1 - (time - frameTime) / (frames[frame + TranslateTimeline.PREV_TIME] - frameTime));

				// Keys multiply the setup value: a key of 2 on a setup scale of 0.5 yields 1.
				x = (x + (frames[frame + TranslateTimeline.X] - x) * percent) * bone.data.scaleX;
				y = (y + (frames[frame + TranslateTimeline.Y] - y) * percent) * bone.data.scaleY;
			}
			if (alpha == 1) {
				bone.scaleX = x;
				bone.scaleY = y;
			} else {
				float bx, by;
				if (setupPose) {
					bx = bone.data.scaleX;
					by = bone.data.scaleY;
				} else {
					bx = bone.scaleX;
					by = bone.scaleY;
				}
				// Mixing out uses sign of setup or current pose, else use sign of key.
				if (mixingOut) {
					x = Math.Abs(x) * Math.Sign(bx);
					y = Math.Abs(y) * Math.Sign(by);
				} else {
					// Giving the base the key's sign keeps the blend from passing through zero.
					// With base 1, key -2 and alpha 0.5, the base becomes -1 and the result is
					// -1.5 rather than -0.5. A zero key zeroes the base too.
					bx = Math.Abs(bx) * Math.Sign(x);
					by = Math.Abs(by) * Math.Sign(y);
				}
				bone.scaleX = bx + (x - bx) * alpha;
				bone.scaleY = by + (y - by) * alpha;
			}
		}
	}
}
