/*
 * Flashes the object by switching its material alpha between 1 and 0 at random intervals, from a
 * Start that Unity runs as a coroutine. FlashBurst yields the waits, Start passes them on, and
 * SetAlpha makes every alpha change. A menu of 0 destroys the object after one burst; any other
 * value runs a second burst and ends visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
[Serializable]
public class ColorFlasher : UnityEngine.MonoBehaviour
{
    public int menu;
    public virtual IEnumerator Start()
    {
        if (menu == 1)
        {
            // Each channel is read back after the previous write, so together these steps leave
            // red, green and blue all at 0.6.
            UnityEngine.Color red = transform.renderer.material.color;
            red.r = 0.6f;
            transform.renderer.material.color = red;
            UnityEngine.Color green = transform.renderer.material.color;
            green.g = 0.6f;
            transform.renderer.material.color = green;
            UnityEngine.Color blue = transform.renderer.material.color;
            blue.b = 0.6f;
            transform.renderer.material.color = blue;
        }
        // Passing each wait on lets the alpha changes inside FlashBurst happen between Unity's
        // waits.
        foreach (UnityEngine.WaitForSeconds wait in FlashBurst())
        {
            yield return wait;
        }
        if (menu == 0)
        {
            UnityEngine.Object.Destroy(gameObject);
            yield break;
        }
        foreach (UnityEngine.WaitForSeconds wait in FlashBurst())
        {
            yield return wait;
        }
        SetAlpha(1);
    }
    public virtual void Update()
    {
    }
    private IEnumerable<UnityEngine.WaitForSeconds> FlashBurst()
    {
        // Eleven cycles of a long visible span and a brief hidden one come first, then a quick
        // flicker that ends hidden.
        for (int i = 0; i < 11; i++)
        {
            SetAlpha(1);
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.08f, 1.2f));
            SetAlpha(0);
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.07f));
        }
        SetAlpha(1);
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.08f, 0.2f));
        SetAlpha(0);
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.09f));
        SetAlpha(1);
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.02f, 0.05f));
        SetAlpha(0);
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.07f));
    }
    private void SetAlpha(float alpha)
    {
        // Color is a struct, so the copy is changed and then assigned back to reach the material.
        UnityEngine.Color color = transform.renderer.material.color;
        color.a = alpha;
        transform.renderer.material.color = color;
    }
}
