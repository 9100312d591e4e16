using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UVNoise : MonoBehaviour
{
    [SerializeField] Renderer renderModel;
    [SerializeField] Vector2 uvRand = new Vector2(0, 1);
    [SerializeField] float frameDelay = 0.32f;

    [SerializeField] Vector2 smoothScroll = new Vector2(0.5f, 0);

    Material mat;

    Coroutine cr;

    float smX, smY;

    // Start is called before the first frame update
    void Start()
    {
    }

    void OnEnable()
    {
        // Accessing material gives this renderer its own instance, so the offset does not spread
        // to other objects.
        mat = renderModel.material;
        cr = StartCoroutine(doNoise());
    }

    void OnDisable()
    {
        if (cr != null)
        {
            StopCoroutine(cr);
            cr = null;
        }
    }

    IEnumerator doNoise()
    {
        while (true)
        {
            // The scroll is accumulated by frameDelay, the time the loop waits between steps.
            smX += smoothScroll.x * frameDelay;
            smY += smoothScroll.y * frameDelay;

            // Wrapped to below 1 so the offset stays small; 1.3 becomes 0.3.
            smX %= 1.0f;
            smY %= 1.0f;

            // Adds a random jitter along uvRand on every step.
            Vector2 off = uvRand * Random.Range(0, 1.0f);

            mat.mainTextureOffset = new Vector2(smX, smY) + off;
            yield return new WaitForSeconds(frameDelay);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
