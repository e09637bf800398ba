/*
 * Extends ScrollRect to page its content as a grid and ease normalizedPosition onto the current
 * page. A drag's start is recorded in OnBeginDrag, and OnEndDrag passes it to SnapCheck, which may
 * move the page index and set targetPosition. Update lerps toward that target and raises
 * onFinishSnap once it arrives. SetStatus must run before any snapping, as Start does, and every
 * callback receives the current page indices.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class ScrollSnapRect : ScrollRect {
    public Action<int, int> onFinishSnap;
    public Action<int, int> onBeginDrag;
    public Action<int, int> onEndDrag;
    public Action<int, int> onInitialize;

    public int horizontalPages = 1;
    public int verticalPages = 1;

    public float smooth = 10f;
    public float pagerPerDistance = 0.2f; //if hPages = 5, then 1 / 5 * 0.2 = 0.04 distance we will seek to next page

    private Vector2 targetPosition;
    private float hPerPage;
    private float vPerPage;
    private float smoothDistance = 0.009f;
    private bool dragging;

    private Vector2 inPosition;
    private float pagerDistanceX, pagerDistanceY;

    private int hIndex;
    private int vIndex;

    public bool isDragging {
        get { return dragging; }
    }

    protected override void Start() {
        base.Start();
        SetStatus(horizontalPages, verticalPages);

        targetPosition = GetSnapPosition();
    }

    public void SetStatus(int horizontalPages, int verticalPages) {
        this.horizontalPages = horizontalPages;
        this.verticalPages = verticalPages;

        // With one page on a scrolling axis, a threshold of 1 lets the snap finish almost at once.
        if ((horizontalPages == 1 && horizontal) || (verticalPages == 1 && vertical))
            smoothDistance = 1f;
        else smoothDistance = 0.009f;
        // Step between pages in normalized space: 5 pages give 0.25, so page 3 sits at 0.75; one
        // page gives 0 and avoids dividing by zero.
        hPerPage = (horizontalPages-1) == 0 ? 0 : 1f / (horizontalPages-1);
        vPerPage = (verticalPages-1) == 0 ? 0 : 1f / (verticalPages-1);

        // Drag needed to change page: 0.2 over 5 pages is 0.04; with zero pages the division gives
        // infinity, which the clamp caps at 1000.
        pagerDistanceX = Mathf.Clamp(pagerPerDistance / horizontalPages, 0, 1000f);
        pagerDistanceY = Mathf.Clamp(pagerPerDistance / verticalPages, 0, 1000f);
    }

    void Update() {
        if (dragging || normalizedPosition == targetPosition) return;

        normalizedPosition = Vector2.Lerp(normalizedPosition, targetPosition, smooth * Time.deltaTime);
        // Lerping by a fraction never lands exactly, so within smoothDistance the position is set
        // to the target and the snap is reported.
        if (Vector2.Distance(normalizedPosition, targetPosition) < smoothDistance) {
            normalizedPosition = targetPosition;
            OnFinishSnap();
        }
    }

    void InitializePosition(Vector2 position) {
        // Setting both to the same value leaves Update nothing to animate.
        normalizedPosition = targetPosition = position;
        OnInitialize();
    }

    public override void OnBeginDrag(PointerEventData eventData) {
        base.OnBeginDrag(eventData);

        inPosition = normalizedPosition;
        dragging = true;

        if (onBeginDrag != null)
            onBeginDrag(hIndex, vIndex);
    }

    public override void OnEndDrag(PointerEventData eventData) {
        base.OnEndDrag(eventData);

        // The new target is chosen first; clearing dragging afterwards lets Update animate toward
        // it.
        SnapCheck();

        dragging = false;

        if (Vector2.Distance(normalizedPosition, targetPosition) < smoothDistance) {
            normalizedPosition = targetPosition;
            OnFinishSnap();
        }

        if (onEndDrag != null)
            onEndDrag(hIndex, vIndex);
    }

    void SnapCheck() {
        // The page stays unless the drag passed the threshold on an axis with more than one page;
        // a move of 0.03 against 0.04 keeps the page, and Update eases back.
        if ((horizontalPages <= 1 || Mathf.Abs(inPosition.x - normalizedPosition.x) < pagerDistanceX) &&
           (verticalPages <= 1 || Mathf.Abs(inPosition.y - normalizedPosition.y) < pagerDistanceY))
            return;

        // Each index steps up if its coordinate increased during the drag and down otherwise,
        // clamped to 0 through pages minus one.
        if (inPosition.x - normalizedPosition.x < 0) {
            hIndex = Mathf.Clamp(hIndex + 1, 0, (horizontalPages - 1));
        } else {
            hIndex = Mathf.Clamp(hIndex - 1, 0, (horizontalPages - 1));
        }
        if (inPosition.y - normalizedPosition.y < 0) {
            vIndex = Mathf.Clamp(vIndex + 1, 0, (verticalPages - 1));
        } else {
            vIndex = Mathf.Clamp(vIndex - 1, 0, (verticalPages - 1));
        }

        targetPosition = GetSnapPosition();
    }

    Vector2 GetSnapPosition() {
        // A disabled axis, or one with zero pages, keeps its current coordinate.
        float x = horizontal && horizontalPages > 0 ? hIndex * hPerPage : normalizedPosition.x;
        float y = vertical && verticalPages > 0 ? vIndex * vPerPage : normalizedPosition.y;
        return new Vector2(x, y);
    }

    void OnFinishSnap() {
        if (onFinishSnap != null)
            onFinishSnap(hIndex, vIndex);
    }

    void OnInitialize() {
        if (onInitialize != null)
            onInitialize(hIndex, vIndex);
    }

    /// <summary>
    /// Animates to the given page; the indices are stored as given, without clamping.
    /// </summary>
    public void SetSnapRect(int newH, int newV) {
        hIndex = newH;
        vIndex = newV;
        targetPosition = GetTargetPosition(newH, newV);
    }

    /// <summary>
    /// Jumps straight to the page and raises onInitialize instead of onFinishSnap.
    /// </summary>
    public void SetDefaultPosition(int newH, int newV) {
        hIndex = newH;
        vIndex = newV;
        InitializePosition(GetTargetPosition(newH, newV));
    }

    private Vector2 GetTargetPosition(int newH, int newV) {
        float x = horizontal && horizontalPages > 0 ? newH * hPerPage : normalizedPosition.x;
        float y = vertical && verticalPages > 0 ? newV * vPerPage : normalizedPosition.y;
        return new Vector2(x, y);
    }


    public int GetHorizontalIndex() {
        return hIndex;
    }

    public int GetVerticalIndex() {
        return vIndex;
    }
}
