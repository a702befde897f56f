using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Intro pager over four stops at normalized positions 0, 0.33, 0.66 and 1. After a drag it eases
/// to the chosen stop.
/// </summary>
public class GuideScrollRect : MonoBehaviour,
    IBeginDragHandler, IEndDragHandler
{
    private float[] pageArray = new float[] { 0f,0.33f,0.66f,1f };
	/// <summary>
	/// The same stops in reverse order, used when the drag goes back.
	/// </summary>
	private float[] backArray = new float[]{1,0.66f,0.33f,0};
    ScrollRect scrollRect;
    float targetHorizontalPosition;
    public float smoothing = 4f;
    private bool isDraging;
	//控制刹车
	bool isOk = true;
	public GameObject getInButton;
	public GameObject tip;
	float star;
	float end;

	int index1 = 0;
	int index2 = 0;
    void Start()
    {
        scrollRect = GetComponent<ScrollRect>();
    }

    void Update()
    {
        // Each frame covers a deltaTime * smoothing share of the remaining gap. Example: 0.016 s
        // at smoothing 4 covers about 6 percent.
        if (!isDraging)
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition, targetHorizontalPosition, Time.deltaTime * smoothing);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
		star = Input.mousePosition.x;
        isDraging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
			end = Input.mousePosition.x;
			// A drag to the left, or any drag while index1 is 0, counts as forward. Anything else
			// counts as back.
			if ((star - end) > 0||index1 ==0) {
				isOk = true;
			} else {
				isOk = false;
			}
			if (isOk) {
				isDraging = false;
			float pos = scrollRect.horizontalNormalizedPosition;
			float distanceToCenter = Mathf.Abs(pageArray[index1] - pos);
			// From the current stop, any later stop whose distance is within 0.3 of the best so
			// far is taken, so the choice leans toward later stops.
			for (int i = 1; i < pageArray.Length; i++) {
				float disntanceA = Mathf.Abs(pageArray [i] - pos);
				//修复默认roll到中间是往左靠的问题
				if (Mathf.Abs (disntanceA - distanceToCenter) < 0.3f) {
					index1 = i;
					distanceToCenter = disntanceA;
				}
			}
			targetHorizontalPosition = pageArray[index1];
			// The back stops start from the same page.
			index2 = backArray.Length - 1 - index1;
			// Reaching the last page shows the enter button and hides the tip.
			if (pageArray [index1] == pageArray [pageArray.Length - 1]) {
				getInButton.gameObject.SetActive (true);
				tip.gameObject.SetActive (false);
				index2 = 0;

			}
			//刹车,不让返回index2永久不回到0
			if (backArray [index2] == backArray [backArray.Length - 1]) {
				isOk = true;
			}

}
			if (!isOk) {
				isDraging = false;
			float pos = scrollRect.horizontalNormalizedPosition;
			float distanceToCenter = Mathf.Abs(backArray[index2] - pos);
			for (int i = 1; i < backArray.Length; i++) {
				float disntanceA = Mathf.Abs(backArray [i] - pos);
				//修复默认roll到中间是往左靠的问题
				if (Mathf.Abs (disntanceA - distanceToCenter) < 0.3f) {
					index2 = i;
					distanceToCenter = disntanceA;
				}
			}
			targetHorizontalPosition = backArray[index2];
			if (backArray[index2] == backArray[backArray.Length - 1]) {
				isOk = true;
					index1 = 0;
			}

			if (pageArray [index1] == pageArray [pageArray.Length - 1]) {
				isOk = false;
			}
	}
	}
}
