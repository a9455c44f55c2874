/*
 * Pages a GridLayoutGroup sideways by sliding its RectTransform one cell width plus spacing per
 * page. Start reads the child count and page step and resets the grid to page 0. Right and Left
 * move the page index within 0..count-1 and restart Leaf, which eases anchoredPosition.x toward
 * -pos*step. Only one slide runs at a time, because each call stops the previous coroutine first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Leafer : MonoBehaviour
{
    private GridLayoutGroup grid;
    private int count;
    private float step;
    private int pos;
    RectTransform rt;
    Coroutine coroutine;
    void Start()
    {
        grid = GetComponent<GridLayoutGroup>();
        if (grid == null) { Destroy(this); return; }
        count = grid.transform.childCount;
        step = grid.spacing.x + grid.cellSize.x;
        rt = grid.transform as RectTransform;
        rt.anchoredPosition = Vector2.zero;
        pos = 0;
    }
    public void Right()
    {
        if (pos <= 0) return;
        pos--;
        if(coroutine!=null) StopCoroutine(coroutine);
        coroutine = StartCoroutine(Leaf(pos));
    }
    public void Left()
    {
        if (pos >= count-1) return;
        pos++;
        if (coroutine != null) StopCoroutine(coroutine);
        coroutine=StartCoroutine(Leaf(pos));
    }
    IEnumerator Leaf(int p)
    {
        float targetX = -p * step;
        float x = rt.anchoredPosition.x;
        // The speed is set once from the starting distance: a 400-unit gap gives sqrt(400)/5 = 4,
        // so each frame covers 4*deltaTime of the remaining gap.
        float rate = Mathf.Sqrt(Mathf.Abs(x - targetX)) / 5;
        // The loop stops within 0.1 units and never snaps, so x can stay up to 0.1 off the target.
        while (Mathf.Abs(x-targetX) > 0.1f )
        {
            x = Mathf.Lerp(x, targetX, rate * Time.deltaTime);
            rt.anchoredPosition = new Vector2(x,0);
            yield return null;
        }
    }
}
