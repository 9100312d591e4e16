/*
 * Slides a Rigidbody back and forth along X relative to its parent, driven by an endless yoyo
 * DOTween on a local offset. Init caches the body and starts the tween, enabling calls Init and
 * Run, and disabling kills the tween.
 */
using DG.Tweening;
using UnityEngine;

[System.Serializable]
public class HorizontalMover : GenericInteractive
{
    public float minX = -0.5f;
    public float maxX = 0.5f;

    public float timeAnim = 3.0f;
    public float timeAnimRndBias = 1.0f;

    public readonly Mode mode = Mode.HorizontalMove;

    Rigidbody body;

    Vector3 initLocalPos;
    Vector3 initGlobalPos;

    float localX;

    Tween mover;

    public override void Init()
    {
        body = GetComponent<Rigidbody>();
        initLocalPos = body.transform.localPosition;
        initGlobalPos = transform.parent.position;
        Run();
    }

    public void Run()
    {
        // Killing the old tween first leaves exactly one tween writing localX, even though
        // OnEnable reaches Run twice through Init.
        if (mover != null)
        {
            mover.Kill();
            mover = null;
        }

        localX = minX;

        // Duration is randomized once per Run: with timeAnim 3 and bias 1, each half-cycle lasts
        // between 2 and 4 seconds. Loops -1 with Yoyo go from min to max and back forever.
        mover = DOTween.To(() => localX, a => localX = a, maxX, timeAnim + Random.Range(-timeAnimRndBias, timeAnimRndBias)).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).OnUpdate(() =>
        {
            // The target is recomputed from the parent each update, so the mover follows a moving
            // parent.
            body.MovePosition(transform.parent.position + new Vector3(localX, 0, 0));
        });
    }

    public override void OnDisable()
    {
        if (mover != null)
        {
            mover.Kill();
            mover = null;
        }
    }

    public override void OnEnable()
    {
        Init();
        Run();
    }
}
