/*
 * Snaps a horizontal ScrollRect to one of four stops after each drag. OnBeginDrag records the
 * pointer x and pauses the easing. OnEndDrag picks a stop from pageArray going forward or from
 * backArray going back, and clears the drag flag. Update then eases toward
 * targetHorizontalPosition. Reaching the last page shows getInButton and hides tip.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuideScrollRect : MonoBehaviour,
    IBeginDragHandler, IEndDragHandler
{
    private float[] pageArray = new float[] { 0f,0.33f,0.66f,1f };
	private float[] backArray = new float[]{1,0.66f,0.33f,0};
    ScrollRect scrollRect;
    float targetHorizontalPosition;
    public float smoothing = 4f;
    private bool isDraging;
	//控制刹车
	bool isForward = true;
	public GameObject getInButton;
	public GameObject tip;
	float startX;
	float endX;

	int pageIndex = 0;
	int backIndex = 0;
    void Start()
    {
        scrollRect = GetComponent<ScrollRect>();
    }

    void Update()
    {
        // Each frame closes a fixed share of the remaining gap, about 6.7 percent with smoothing 4
        // at 60 fps, so the motion slows near the stop.
        if (!isDraging)
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition, targetHorizontalPosition, Time.deltaTime * smoothing);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
		startX = Input.mousePosition.x;
        isDraging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
			endX = Input.mousePosition.x;
			// A drag to the left, or any drag while pageIndex is 0, counts as forward. Anything
			// else counts as back.
			if ((startX - endX) > 0||pageIndex ==0) {
				isForward = true;
			} else {
				isForward = false;
			}
			if (isForward) {
				isDraging = false;
			float pos = scrollRect.horizontalNormalizedPosition;
			float distanceToCenter = Mathf.Abs(pageArray[pageIndex] - pos);
			// From pageIndex 0 with pos 0.2, stop 1 is 0.13 away, within 0.3 of 0.2, so pageIndex
			// becomes 1. Stops 2 and 3 miss, so the target is 0.33.
			for (int i = 1; i < pageArray.Length; i++) {
				float distance = Mathf.Abs(pageArray [i] - pos);
				//修复默认roll到中间是往左靠的问题
				if (Mathf.Abs (distance - distanceToCenter) < 0.3f) {
					pageIndex = i;
					distanceToCenter = distance;
				}
			}
			targetHorizontalPosition = pageArray[pageIndex];
			// The back stops start from the same page.
			backIndex = backArray.Length - 1 - pageIndex;
			if (pageArray [pageIndex] == pageArray [pageArray.Length - 1]) {
				getInButton.gameObject.SetActive (true);
				tip.gameObject.SetActive (false);
				backIndex = 0;

			}
			//刹车,不让返回index2永久不回到0
			if (backArray [backIndex] == backArray [backArray.Length - 1]) {
				isForward = true;
			}

}
			// Runs only when the forward branch did not. It moves backIndex, and touches pageIndex
			// only to reset it to 0.
			if (!isForward) {
				isDraging = false;
			float pos = scrollRect.horizontalNormalizedPosition;
			float distanceToCenter = Mathf.Abs(backArray[backIndex] - pos);
			for (int i = 1; i < backArray.Length; i++) {
				float distance = Mathf.Abs(backArray [i] - pos);
				//修复默认roll到中间是往左靠的问题
				if (Mathf.Abs (distance - distanceToCenter) < 0.3f) {
					backIndex = i;
					distanceToCenter = distance;
				}
			}
			targetHorizontalPosition = backArray[backIndex];
			if (backArray[backIndex] == backArray[backArray.Length - 1]) {
				isForward = true;
					pageIndex = 0;
			}

			if (pageArray [pageIndex] == pageArray [pageArray.Length - 1]) {
				isForward = false;
			}
	}
	}
}
