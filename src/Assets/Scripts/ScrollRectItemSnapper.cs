/*
 * Snaps a horizontal ScrollRect to evenly spaced child items after a drag or a page call. While
 * the user drags, OnDrag keeps choosing the nearest target item. OnEndDrag then starts a snap,
 * which Update animates until the position reaches that item. During drags and snaps the content's
 * CanvasGroup is not interactable, and it becomes interactable again when the snap finishes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(ScrollRect))]
public class ScrollRectItemSnapper : MonoBehaviour,IBeginDragHandler,IEndDragHandler,IDragHandler
{
    /// <summary>
    /// Used as a plain multiplier of half the item spacing, not divided by 100. A value of 0.5 lets
    /// a drag past a quarter of the spacing move one item.
    /// </summary>
    public float SensitivityPercentage; //drag sensitivity in percentage [e.g. 50%] 
    public float SnapSpeed = 5;//snap animation speed

    private ScrollRect curScrollRect; //current scroll rect

    /// <summary>
    /// Snap progress from 0 to 1 that is used as the Lerp factor.
    /// </summary>
    private float animationTimer = 0;

    private bool isSnapping;

    private Vector2 currentNormalizedPosition;
    private Vector2 targetNormalizedPosition;

    /// <summary>
    /// Updated only when a snap finishes, so page calls made during a snap count from the old item.
    /// </summary>
    private int curItemIndex; //current snap item index
    private int targetItemIndex;


    void Start()
    {
        curScrollRect = GetComponent<ScrollRect>();
    }

    /// <summary>
    /// Progress grows by SnapSpeed per real second, so SnapSpeed 5 gives a 0.2 second snap at any
    /// time scale. A rect that is neither horizontal nor vertical finishes at once.
    /// </summary>
    void Update()
    {
        if (isSnapping)
        {
            animationTimer += Time.unscaledDeltaTime*SnapSpeed;
            animationTimer = Mathf.Clamp(animationTimer, 0, 1);
            if (curScrollRect.horizontal)
                curScrollRect.horizontalNormalizedPosition = Mathf.Lerp(currentNormalizedPosition.x, targetNormalizedPosition.x, animationTimer);
            else if (!curScrollRect.vertical)
                animationTimer = 1;

            // The clamp makes progress land exactly on 1, so this exact comparison is reached.
            if(animationTimer.Equals(1))
            {
                isSnapping = false;
                curItemIndex = targetItemIndex;
                curScrollRect.content.GetComponent<CanvasGroup>().interactable = true;
            }

        }
            
    }

    /// <summary>
    /// Positions are spaced 1/(childCount-1) apart. For example, with 5 children the spacing is
    /// 0.25, current index 1 and sensitivity 0.5: at 0.30 the index rounds to 1 with a remnant of
    /// 0.05, below the 0.0625 threshold, so it stays at 1; at 0.32 the remnant is 0.07, so the
    /// result is 2.
    /// </summary>
    private int getNearestSnapIndex(Vector2 cur_normalized_position)
    {
        float unitSpace = 1f / (curScrollRect.content.childCount - 1); //unit space between items
        float remnant = 0;//the rest after division
        int test_index = curItemIndex;//the tested snap index
        int nearest_index = 0;//the final nearest snapped index
                
        if(curScrollRect.horizontal)
        {
            nearest_index = Mathf.RoundToInt(cur_normalized_position.x / unitSpace);//round the float into nearest int
            // The sensitivity check runs only when rounding lands on the current item; a drag that
            // already rounds elsewhere uses the rounded item.
            if (test_index.Equals(nearest_index))
            {
                remnant = cur_normalized_position.x - nearest_index * unitSpace;

                if (remnant < -(unitSpace / 2 * SensitivityPercentage))
                    nearest_index--;
                else if (remnant > unitSpace / 2 * SensitivityPercentage)
                    nearest_index++;

            }
            // Keeps the result a valid child index after the ±1 step.
            return Mathf.Clamp(nearest_index,0,curScrollRect.content.childCount-1);
        }
        else if(curScrollRect.vertical)
        {
        }

       return 0;
    }

    /// <summary>
    /// Records the start position and the target item's position. Max guards against a single
    /// child, where the target is 0. For example, with 5 children, target 3 gives 0.75.
    /// </summary>
    private void startSnapping()
    {
        // NextPage and PrevPage clear the flag first, so they restart a running snap from the
        // current position while drag handlers cannot.
        if (isSnapping)
            return;

        curScrollRect.content.GetComponent<CanvasGroup>().interactable = false;
        currentNormalizedPosition = new Vector2(curScrollRect.horizontalNormalizedPosition,0);
        targetNormalizedPosition = new Vector2(targetItemIndex * (1f / Mathf.Max(1, curScrollRect.content.childCount-1)),0);
        isSnapping = true;
        animationTimer = 0;
    }

    /// <summary>
    /// Steps one item forward and clamps at the last item. With loop set, the last item wraps to
    /// the first.
    /// </summary>
    public void NextPage(bool loop = false)
    {
        targetItemIndex = Mathf.Clamp(curItemIndex + 1, 0, curScrollRect.content.childCount - 1);

        if (loop && curItemIndex == curScrollRect.content.childCount - 1){
            targetItemIndex = 0;
        }

        isSnapping = false;
        startSnapping();
    }

    /// <summary>
    /// Steps one item back and clamps at the first item. With loop set, the first item wraps to the
    /// last.
    /// </summary>
    public void PrevPage(bool loop = false)
    {
        targetItemIndex = Mathf.Clamp(curItemIndex - 1, 0, curScrollRect.content.childCount - 1);

        if (loop && curItemIndex == 0){
            targetItemIndex = curScrollRect.content.childCount - 1;
        }

        isSnapping = false;
        startSnapping();
    }

    /// <summary>
    /// Drags are ignored during a snap; otherwise the content stops taking input until the snap
    /// ends.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (isSnapping)
            return;

        isSnapping = false;
        curScrollRect.content.GetComponent<CanvasGroup>().interactable = false;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (isSnapping)
            return;

        startSnapping();
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isSnapping)
            return;

        // The last drag event's position decides where OnEndDrag snaps to.
        targetItemIndex = getNearestSnapIndex(new Vector2(curScrollRect.horizontalNormalizedPosition,0));
    }
}
