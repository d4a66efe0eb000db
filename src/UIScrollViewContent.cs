/*
 * Keeps a pool of grid cells inside a ScrollRect. On Awake it sets the scroll direction and grid
 * constraint, measures a cell's pitch and the viewport, and instantiates only enough cells for the
 * view plus two spare lines. The rest of the list is stood for by extra GridLayoutGroup padding,
 * which gives the content its full length. During a horizontal drag, OnDrag moves padding from the
 * trailing to the leading side in whole columns and reorders sibling indices so the pooled cells
 * follow the viewport. Update renames each cell from its grid position. Vertical mode is
 * configured and sized the same way, but OnDrag and Update do nothing for it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UIScrollViewContent : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Lines of spare cells added to the number that fits in the viewport when sizing the pool.
    /// </summary>
    private const int EXPAND_COUNT = 2;

    public enum ScrollMode
    {
        Horizontal,
        Vertical
    }

    [SerializeField]
    private ScrollRect _scrollRect;

    [SerializeField]
    private GridLayoutGroup _gridLayoutGroup;

    [SerializeField]
    private int _cellHeight;

    [SerializeField]
    private int _cellWidth;

    [SerializeField]
    private int _offsetTop;

    [SerializeField]
    private int _offsetBottom;

    [SerializeField]
    private int _offsetRight;

    [SerializeField]
    private int _offsetLeft;

    [SerializeField]
    private float _scrollViewWidth;
    [SerializeField]
    private float _scrollViewHeight;

    [SerializeField]
    private int _cellColumn;
    [SerializeField]
    private int _cellRow;

    [SerializeField]
    private int _cellCount;

    [SerializeField]
    private ScrollMode _scrollMode;

    [SerializeField]
    private int _constraintCount;

    [SerializeField]
    private Transform _contentTran;

    [SerializeField]
    private GameObject _itemPrefab;

    /// <summary>
    /// Number of grid lines along the scroll axis not backed by a pooled cell. In horizontal mode
    /// the code stores that column count in _exceedRow.
    /// </summary>
    [SerializeField]
    private int _exceedRow;

    private int _exceedColumn;

    /// <summary>
    /// Trailing padding set by InitItem. SetGridLayoutPadding subtracts from it the same amount it
    /// adds to the leading side.
    /// </summary>
    private int _paddingRight;
    private int _paddingBottom;

    /// <summary>
    /// Scroll-axis local position of the last pooled cell after the first full layout. OnDrag uses
    /// it as the far limit when moving cells to the front.
    /// </summary>
    private float _maxInterval;

    [SerializeField]
    List<Transform> listItem = new List<Transform>();

    /// <summary>
    /// 滚动渐变组件构造
    /// </summary>
    /// <param name="scrollRect">滚动组件</param>
    /// <param name="girdLayoutGroup">表格组件</param>
    /// <param name="scrollMode">滚动模式</param>
    /// <param name="constraintCount">同一列数量</param>
    public UIScrollViewContent(ScrollRect scrollRect, GridLayoutGroup girdLayoutGroup, ScrollMode scrollMode, int constraintCount)
    {
        _scrollRect = scrollRect;
        _gridLayoutGroup = girdLayoutGroup;
        _scrollMode = scrollMode;
        _constraintCount = constraintCount;

        Init();
    }


    /// <summary>
    /// Runs Init from the serialized ScrollRect, grid, mode and constraint count, so those must be
    /// assigned before the object wakes.
    /// </summary>
    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        _contentTran = _scrollRect.content.GetComponent<Transform>();
        // Horizontal mode fixes the row count and fills each column top to bottom. Vertical mode
        // fixes the column count and fills each row left to right, so cells stack across the axis
        // that does not scroll.
        switch (_scrollMode)
        {
            case ScrollMode.Horizontal:
                _scrollRect.horizontal = true;
                _scrollRect.vertical = false;
                _gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedRowCount;
                _gridLayoutGroup.constraintCount = _constraintCount;
                _gridLayoutGroup.startAxis = GridLayoutGroup.Axis.Vertical;
                break;
            case ScrollMode.Vertical:
                _scrollRect.horizontal = false;
                _scrollRect.vertical = true;
                _gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
                _gridLayoutGroup.constraintCount = _constraintCount;
                _gridLayoutGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
                break;
        }

        // Pitch is cell size plus spacing, truncated to an int: a 100-wide cell with 20 spacing
        // gives 120.
        _cellWidth = (int)(_gridLayoutGroup.cellSize.x + _gridLayoutGroup.spacing.x);
        _cellHeight = (int)(_gridLayoutGroup.cellSize.y + _gridLayoutGroup.spacing.y);

        _offsetTop = _gridLayoutGroup.padding.top;
        _offsetBottom = _gridLayoutGroup.padding.bottom;
        _offsetRight = _gridLayoutGroup.padding.right;
        _offsetLeft = _gridLayoutGroup.padding.left;

        // sizeDelta equals the real size only when the ScrollRect's anchors do not stretch. With
        // stretched anchors these values are size offsets instead.
        _scrollViewHeight = (_scrollRect.transform).GetComponent<RectTransform>().sizeDelta.y;
        _scrollViewWidth = (_scrollRect.transform).GetComponent<RectTransform>().sizeDelta.x;

        switch (_scrollMode)
        {
            case ScrollMode.Horizontal:
                // Example: width 800 and left and right padding of 10 with pitch 120 give
                // ceil(780/120) = 7 columns. With a constraint count of 2, the pool is (7+2)*2 =
                // 18 cells.
                _cellColumn = (int)Mathf.Ceil((_scrollViewWidth - _offsetLeft - _offsetRight) / _cellWidth);
                _cellCount = (_cellColumn + EXPAND_COUNT) * _constraintCount;
                break;
            case ScrollMode.Vertical:
                _cellRow = (int)Mathf.Ceil((_scrollViewHeight - _offsetTop - _offsetBottom) / _cellHeight);
                _cellCount = (_cellRow + EXPAND_COUNT) * _constraintCount;
                break;
        }

        // The pool is built for a fixed count of 100 entries.
        InitItem(100);
    }

    public void PaddingItem<T>(List<T> list)
    {



    }


    /// <summary>
    /// When the count exceeds the pool, only _cellCount cells are made and the missing lines become
    /// trailing padding. Otherwise one cell per entry is made and the grid's own padding is put
    /// back. Continuing the example: 100 entries leave 82, ceil(82/2) = 41 extra columns, and right
    /// padding becomes 10 + 41*120 = 4930.
    /// </summary>
    private void InitItem(int itemCount)
    {
        if (itemCount > _cellCount)
        {
            for (int i = 0; i < _cellCount; i++)
            {
                CreateItem();
            }

            int exceedCount = itemCount - _cellCount;

            switch (_scrollMode)
            {
                case ScrollMode.Horizontal:
                    _exceedRow = (int)Mathf.Ceil((float)exceedCount / (float)_constraintCount);
                    _paddingRight = _offsetRight + _exceedRow * _cellWidth;
                    _gridLayoutGroup.padding.right = _paddingRight;
                    _gridLayoutGroup.padding.left = _offsetLeft;

                    // Forces layout now, so the cells created in this same call have their final
                    // positions before the last one's position is read into _maxInterval.
                    LayoutRebuilder.ForceRebuildLayoutImmediate(_scrollRect.content);
                    _maxInterval = listItem[listItem.Count - 1].localPosition.x;
                    break;
                case ScrollMode.Vertical:
                    _exceedColumn = (int)Mathf.Ceil((float)exceedCount / (float)_constraintCount);
                    _paddingBottom = _offsetBottom + _exceedColumn * _cellHeight;
                    _gridLayoutGroup.padding.bottom = _paddingBottom;
                    _gridLayoutGroup.padding.top = _offsetTop;

                    LayoutRebuilder.ForceRebuildLayoutImmediate(_scrollRect.content);
                    _maxInterval = listItem[listItem.Count - 1].localPosition.y;
                    break;
            }
        }
        else
        {
            for (int i = 0; i < itemCount; i++)
            {
                CreateItem();
            }

            switch (_scrollMode)
            {
                case ScrollMode.Horizontal:
                    _gridLayoutGroup.padding.right = _offsetRight;
                    _gridLayoutGroup.padding.left = _offsetLeft;
                    _gridLayoutGroup.padding.bottom = _offsetBottom;
                    _gridLayoutGroup.padding.top = _offsetTop;
                    break;
                case ScrollMode.Vertical:
                    _gridLayoutGroup.padding.right = _offsetRight;
                    _gridLayoutGroup.padding.left = _offsetLeft;
                    _gridLayoutGroup.padding.bottom = _offsetBottom;
                    _gridLayoutGroup.padding.top = _offsetTop;
                    break;
            }
        }
    }

    /// <summary>
    /// Moves spaceCount lines of padding from the trailing side to the leading side, so total
    /// padding and content length stay unchanged while the cells slide forward. With spaceCount 2
    /// and pitch 120: left becomes 10 + 240 = 250, right becomes 4930 − 240 = 4690.
    /// </summary>
    private void SetGridLayoutPadding(int spaceCount)
    {
        switch (_scrollMode)
        {
            case ScrollMode.Horizontal:
                _gridLayoutGroup.padding.left = _offsetLeft + (spaceCount * _cellWidth);
                _gridLayoutGroup.padding.right = _paddingRight - (spaceCount * _cellWidth);
                break;
            case ScrollMode.Vertical:
                _gridLayoutGroup.padding.top = _offsetTop + (spaceCount * _cellHeight);
                _gridLayoutGroup.padding.bottom = _paddingBottom - (spaceCount * _cellHeight);
                break;
        }
    }


    /// <summary>
    /// Parents each new cell under the content so the grid lays it out, and tracks it in listItem
    /// for the drag and rename loops.
    /// </summary>
    public void CreateItem()
    {
        GameObject item = Instantiate(_itemPrefab, _contentTran);
        listItem.Add(item.transform);
    }

    public void ResfreshItemDate(int index)
    {


    }


    public void OnBeginDrag(PointerEventData eventData)
    {

    }


    public void OnDrag(PointerEventData eventData)
    {

        switch (_scrollMode)
        {
            case ScrollMode.Horizontal:
                // A positive x means the content is pulled past its start, so no padding or order
                // changes are made.
                if (_contentTran.localPosition.x > 0)
                {
                    return;
                }
                // Whole columns scrolled past the start: x = −250 with pitch 120 gives 2.
                int spaceCount = (int)(-_contentTran.localPosition.x / _cellWidth);
                if (spaceCount < 0)
                {
                    spaceCount = 0;
                }
                SetGridLayoutPadding(spaceCount);

                // GridLayoutGroup places children by sibling index. Cells left of the leading
                // padding are sent to the end, and cells whose view-space x passes _maxInterval
                // are sent to the front.
                for (int i = 0; i < listItem.Count; i++)
                {
                    if (listItem[i].localPosition.x < spaceCount * _cellWidth)
                    {
                        listItem[i].SetAsLastSibling();
                    }

                    if (listItem[i].localPosition.x + _contentTran.localPosition.x > _maxInterval)
                    {
                        listItem[i].SetAsFirstSibling();
                    }
                }
                break;
            case ScrollMode.Vertical:
                break;
        }
    }

    /// <summary>
    /// Every frame in horizontal mode, names each cell from its laid-out position, counting down a
    /// column and then across. With 2 rows and pitch 120 on both axes, x = 250 and y = −130 give
    /// column 2, row 1, and the name cell5.
    /// </summary>
    private void Update()
    {
        switch (_scrollMode)
        {
            case ScrollMode.Horizontal:
                for (int i = 0; i < listItem.Count; i++)
                {
                    int column = (int)(listItem[i].localPosition.x / _cellWidth);
                    int row = (int)(-listItem[i].localPosition.y / _cellHeight);

                    int count = column * _constraintCount + row;
                    listItem[i].name = "cell" + count;
                }
                break;
            case ScrollMode.Vertical:
                break;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }
}
