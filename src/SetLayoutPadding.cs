/*
 * Each frame, sets equal left and right padding on the horizontal layout so that an item of
 * preferredWidth sits centred in the canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetLayoutPadding : MonoBehaviour
{
	[SerializeField]
	private RectTransform canvasRT;
	[SerializeField]
	private LayoutElement itemElement;
	private HorizontalLayoutGroup layoutGroup;

	private void Awake()
	{
		layoutGroup = GetComponent<HorizontalLayoutGroup>();
	}

	void Start()
	{
		Adjust();
	}

	void Update()
	{
		Adjust();
	}

	private void Adjust()
	{
		var itemWidth = itemElement.preferredWidth / 2;
		var canvasWidth = canvasRT.sizeDelta.x / 2;
		// For example, canvas 1080 and item 600 give 540 - 300 = 240 on each side, truncated to an
		// int.
		int padding = (int)(canvasWidth - itemWidth);
		layoutGroup.padding.left = padding;
		layoutGroup.padding.right = padding;
	}
}
