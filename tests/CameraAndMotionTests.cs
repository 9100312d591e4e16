/*
 * Drives camera and motion components with Engine steps and checks positions, active states and
 * materials. CameraFollow tracks its target's x plus an offset scaled by aspect, and follows only
 * forward unless VIP. CameraVipMode keeps one camera active per VIP state, and the movers swing
 * around their parent. UVNoise scrolls its own copy of the material, PremiumBottle sparkles
 * between collision exit and enter, and MuteController mirrors the sound setting. GameData's VIP
 * flag is shared static state, so the tests that raise it lower it again.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class CameraAndMotionTests
{
    [Fact]
    public void CameraFollowsForwardOnlyOutsideVipMode()
    {
        Screen.width = 1080;
        Screen.height = 2340;
        var target = Scene.Part<Transform>("Target");
        target.position = new Vector3(5, 3, 3);
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 1, -10);
        Engine.Load<CameraFollow>(camera, ("trackingObject", target), ("sourceAspect", new Vector2(9, 16)),
            ("offset", new Vector3(-2, 0, 0)), ("offsetByAspect", true));
        // Loading alone snaps the camera to the target's x and keeps its own y and z; the offset
        // shows only after a step.
        Assert.Equal(new Vector3(5, 1, -10), camera.transform.position);

        // Worked number: source aspect 16/9 ≈ 1.778 over screen aspect 2340/1080 ≈ 2.167 scales
        // the offset's size of 2 to about 1.641, which is added to x.
        var offset = 2f * (16f / 9f) / (2340f / 1080f);
        Engine.Step();
        Assert.Equal(5 + offset, camera.transform.position.x, 4);
        // Moving the target back to x 3 leaves the camera where it is, because outside VIP it only
        // follows forward.
        target.position = new Vector3(3, 3, 3);
        Engine.Step();
        Assert.Equal(5 + offset, camera.transform.position.x, 4);

        GameData.Instance.IsVip = true;
        // In VIP mode one step is enough to follow back to 3 + offset. IsVip is reset before the
        // asserts so later tests start non-VIP.
        Engine.Step();
        GameData.Instance.IsVip = false;
        Assert.Equal(3 + offset, camera.transform.position.x, 4);
        Assert.Equal(1f, camera.transform.position.y);
        Assert.Equal(-10f, camera.transform.position.z);
    }

    [Fact]
    public void ExactlyOneCameraIsActiveForTheVipState()
    {
        GameData.Instance.IsVip = false;
        GameObject standard = new GameObject("Standard"), vip = new GameObject("Vip");
        var cameras = Scene.Add<CameraVipMode>(("standardCamera", standard), ("vipCamera", vip));
        Engine.Step();
        Assert.True(standard.activeSelf);
        Assert.False(vip.activeSelf);

        // There is no step in between: the active camera changes on the assignment itself.
        GameData.Instance.IsVip = true;
        Assert.False(standard.activeSelf);
        Assert.True(vip.activeSelf);
        GameData.Instance.IsVip = false;

        // A reloaded scene destroys the cameras; a later change of VIP state must not reach them.
        Object.Destroy(cameras.gameObject);
        Object.Destroy(standard);
        Object.Destroy(vip);
        GameData.Instance.IsVip = true;
        GameData.Instance.IsVip = false;
    }

    [Fact]
    public void MoversPingPongAroundTheirParentUntilDisabled()
    {
        var parent = Scene.Part<Transform>("Parent");
        parent.position = new Vector3(10, 1, 0);
        var horizontal = new GameObject("Horizontal");
        var vertical = new GameObject("Vertical");
        horizontal.transform.parent = vertical.transform.parent = parent;
        Engine.Load<Rigidbody>(horizontal).isKinematic = true;
        Engine.Load<Rigidbody>(vertical).isKinematic = true;
        Engine.Load<HorizontalMover>(horizontal, ("timeAnim", 1f), ("timeAnimRndBias", 0f));
        // timeAnim 1 with zero bias gives a fixed period, so the positions below are exact.
        Engine.Load<VerticalMover>(vertical, ("timeAnim", 1f), ("timeAnimRndBias", 0f));

        // Worked numbers: horizontal x reads 10 at 0.5 s, 10.5 at 1 s and 9.5 at 2 s, a swing of
        // 0.5 around the parent's x of 10. Vertical y swings the same way around 1.
        Engine.Run(0.5f);
        Assert.Equal(10f, horizontal.transform.position.x, 3);
        Engine.Run(0.5f);
        Assert.Equal(10.5f, horizontal.transform.position.x, 3);
        Assert.Equal(1.5f, vertical.transform.position.y, 3);
        Engine.Run(1f);
        Assert.Equal(9.5f, horizontal.transform.position.x, 3);
        Assert.Equal(0.5f, vertical.transform.position.y, 3);
        // Each mover leaves its other axis at the parent's value.
        Assert.Equal(1f, horizontal.transform.position.y);
        Assert.Equal(10f, vertical.transform.position.x);

        horizontal.SetActive(false);
        vertical.SetActive(false);
        Engine.Run(0.5f);
        Assert.Equal(9.5f, horizontal.transform.position.x, 3);
        Assert.Equal(0.5f, vertical.transform.position.y, 3);
    }

    [Fact]
    public void UVNoiseScrollsItsOwnMaterialUntilDisabled()
    {
        var shared = new Material();
        var mesh = Scene.Part<MeshRenderer>();
        mesh.sharedMaterial = shared;
        var noise = Scene.Add<UVNoise>(("renderModel", mesh), ("frameDelay", 0.1f));
        // This is read right after Add, when the component has already put its own material on the
        // renderer; the shared one stays at zero offset.
        var own = mesh.sharedMaterial;

        Engine.Run(1f);
        Assert.NotSame(shared, own);
        Assert.Equal(new Vector2(), shared.mainTextureOffset);
        Assert.InRange(own.mainTextureOffset.x, 0.5f, 0.6f);
        Assert.InRange(own.mainTextureOffset.y, 0f, 1f);

        noise.gameObject.SetActive(false);
        var offset = own.mainTextureOffset;
        Engine.Run(1f);
        Assert.Equal(offset, own.mainTextureOffset);
    }

    [Fact]
    public void PremiumBottleSparklesWhileInTheAir()
    {
        var bottle = Scene.Bottle();
        var particles = Scene.Part<ParticleSystem>();
        Engine.Load<PremiumBottle>(bottle.gameObject, ("particles", particles));
        var table = Scene.Part<Collider>("Table");

        // Leaving the table means the bottle is in the air, which starts the particles; landing
        // again stops them.
        Scene.Contact(bottle, "OnCollisionExit", table);
        Engine.Step();
        Assert.True(particles.isPlaying);
        Scene.Contact(bottle, "OnCollisionEnter", table);
        Engine.Step();
        Assert.False(particles.isPlaying);
    }

    [Fact]
    public void MuteFollowsTheSoundSetting()
    {
        GameData.Instance.SoundIsOn = false;
        Scene.Add<MuteController>();
        Engine.Step();
        Assert.True(MasterAudio.Muted);

        GameData.Instance.SoundIsOn = true;
        // The mute follows the setting on assignment, without another step.
        Assert.False(MasterAudio.Muted);
    }
}
