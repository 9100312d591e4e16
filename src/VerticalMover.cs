/*
 * Bobs a Rigidbody up and down relative to its parent, driven by an endless yoyo DOTween on a Y
 * offset. Init caches the body and starts the motion, OnEnable restarts it and OnDisable kills the
 * tween.
 */
using DG.Tweening;
using UnityEngine;

[System.Serializable]
public class VerticalMover : GenericInteractive
{
    public float minY = -0.5f;
    public float maxY = 0.5f;

    public float timeAnim = 3.0f;
    public float timeAnimRndBias = 0.5f;

    Rigidbody body;

    Vector3 initLocalPos;
    Vector3 initGlobalPos;

    float localY;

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
        // Killing the old tween first keeps a single tween active, even though OnEnable reaches
        // Run twice.
        if (mover != null)
        {
            mover.Kill();
            mover = null;
        }

        localY = minY;

        // With timeAnim 3 and bias 0.5, each half-cycle lasts 2.5 to 3.5 seconds, chosen once per
        // Run.
        mover = DOTween.To(() => localY, a => localY = a, maxY, timeAnim + Random.Range(-timeAnimRndBias, timeAnimRndBias)).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).OnUpdate(() =>
        {
            // The target is recomputed from the parent every update, so a moving parent carries
            // the motion along.
            body.MovePosition(transform.parent.position + new Vector3(0, localY, 0));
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
