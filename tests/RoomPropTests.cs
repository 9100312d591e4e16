/*
 * Exercises the room props by sending collision and trigger messages through Scene. It reads back
 * particles, materials, animator triggers, MasterAudio's playing list, transforms and layers.
 * Several props are shown ignoring a plain collider and answering only the Player-tagged bottle;
 * CandyMachine and TriggerAnimator also answer a plain collider. Many props undo their effect when
 * their GameObject is disabled, and SetActive(false) checks this. Timed effects run under
 * Engine.Run, except CandyMachine, whose stop is waited for in real time.
 */
using System.Linq;
using System.Threading;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class RoomPropTests
{
    [Fact]
    public void WaterCoolerFlowsWhileThePlayerTouchesIt()
    {
        var particles = Scene.Part<ParticleSystem>();
        particles.Play();
        var cooler = Scene.Add<WaterCooler>(("particles", particles));
        var bottle = Scene.Bottle();
        // The cooler stops particles that were already playing as soon as it is added, before any
        // contact.
        Assert.False(particles.isPlaying);

        Scene.Contact(cooler, "OnCollisionEnter", bottle);
        Assert.True(particles.isPlaying);
        Scene.Contact(cooler, "OnCollisionExit", bottle);
        Assert.False(particles.isPlaying);
    }

    [Fact]
    public void MicrowaveIsOnWhileThePlayerTouchesIt()
    {
        Material off = new Material(), on = new Material();
        var mesh = Scene.Part<MeshRenderer>();
        mesh.sharedMaterial = off;
        var microwave = Scene.Add<RoomMicrowave>(("microwaveMesh", mesh), ("microwaveOffMat", off), ("microwaveOnMat", on));
        var bottle = Scene.Bottle();

        Scene.Contact(microwave, "OnCollisionEnter", bottle);
        Assert.Same(on, mesh.sharedMaterial);
        Scene.Contact(microwave, "OnCollisionExit", bottle);
        Assert.Same(off, mesh.sharedMaterial);
        Scene.Contact(microwave, "OnCollisionEnter", bottle);
        // Disabling the microwave during contact puts the off material back.
        microwave.gameObject.SetActive(false);
        Assert.Same(off, mesh.sharedMaterial);
    }

    [Fact]
    public void LoudspeakerAnimatesAndSoundsOnEachPlayerContact()
    {
        var animator = Scene.Part<Animator>();
        var loudspeaker = Scene.Add<RoomLoudspeaker>(("thisAnimator", animator));
        var bottle = Scene.Bottle();
        // MasterAudio's list is static and outlives earlier tests, so it is cleared first.
        MasterAudio.PlayingSounds.Clear();

        Scene.Contact(loudspeaker, "OnCollisionEnter", bottle);
        // A second enter without an exit fires again, so each contact counts and nothing guards
        // against repeats.
        Scene.Contact(loudspeaker, "OnCollisionEnter", bottle);

        Assert.Equal(new[] { "Loudspeaker", "Loudspeaker" }, animator.triggers);
        Assert.Equal(new[] { "loudspeaker", "loudspeaker" }, MasterAudio.PlayingSounds.Select(s => s.sound));
    }

    [Fact]
    public void ColliderAnimatorAnswersThePlayerOnlyAndTriggerAnimatorAnyCollider()
    {
        var fields = new (string, object)[] { ("animTrigOnCollide", "hit"), ("animTrigOnLeave", "left"), ("animTrigOnDisable", "off") };
        var colliderAnimator = Scene.Part<Animator>();
        // Both components get the same three trigger names, and each gets its own animator.
        var onCollision = Scene.Add<ColliderAnimator>(fields.Append(("animator", colliderAnimator)).ToArray());
        var triggerAnimator = Scene.Part<Animator>();
        var onTrigger = Scene.Add<TriggerAnimator>(fields.Append(("animator", triggerAnimator)).ToArray());
        var box = Scene.Part<Collider>("Box");
        var bottle = Scene.Bottle();

        // The box enter must leave ColliderAnimator silent, because only the bottle counts there,
        // while TriggerAnimator answers the box. Each list ends up hit, left, off.
        Scene.Contact(onCollision, "OnCollisionEnter", box);
        Scene.Contact(onCollision, "OnCollisionEnter", bottle);
        Scene.Contact(onCollision, "OnCollisionExit", bottle);
        onCollision.gameObject.SetActive(false);
        Scene.Trigger(onTrigger, "OnTriggerEnter", box);
        Scene.Trigger(onTrigger, "OnTriggerExit", box);
        onTrigger.gameObject.SetActive(false);

        Assert.Equal(new[] { "hit", "left", "off" }, colliderAnimator.triggers);
        Assert.Equal(new[] { "hit", "left", "off" }, triggerAnimator.triggers);
    }

    [Fact]
    public void ColliderSoundPlaysOnPlayerContactOnly()
    {
        var sound = Scene.Add<ColliderSound>(("soundOnCollide", "thud"));
        MasterAudio.PlayingSounds.Clear();

        Scene.Contact(sound, "OnCollisionEnter", Scene.Part<Collider>("Box"));
        Assert.Empty(MasterAudio.PlayingSounds);
        Scene.Contact(sound, "OnCollisionEnter", Scene.Bottle());
        Assert.Equal("thud", MasterAudio.PlayingSounds.Single().sound);
    }

    [Fact]
    public void CandyMachineEmitsOnAnyCollisionAndStopsAfterItsTime()
    {
        var emitter = Scene.Part<ParticleSystem>();
        var machine = Scene.Add<CandyMachine>(("emitter", emitter), ("timeToTurnOn", 100));

        // A plain box is enough to start the candy machine.
        Scene.Contact(machine, "OnCollisionEnter", Scene.Part<Collider>("Box"));

        Assert.True(emitter.isPlaying);
        // The emitter stops without any Engine step, so the test waits in real time, up to five
        // seconds, for timeToTurnOn to run out.
        Assert.True(SpinWait.SpinUntil(() => !emitter.isPlaying, 5000));
    }

    [Fact]
    public void KitchenStoveOpensLightsAndSteamsThePlayer()
    {
        var door = Scene.Part<Transform>("Door");
        var smoke = new GameObject("Smoke");
        smoke.SetActive(false);
        var burner = Scene.Part<MeshRenderer>();
        var cold = new Material();
        // Only the burner's second slot is checked: the stove must put a new red material there
        // rather than recolour cold.
        burner.sharedMaterials = new[] { new Material(), cold };
        var red = new Color(1, 0, 0);
        var stove = Scene.Add<KitchenStove>(("door", door), ("smoke", smoke), ("stoveBurner", burner), ("activeBurner", red), ("duration", 0.5f));
        var steam = new GameObject("Steam");
        var bottle = Scene.Bottle(steam);

        Scene.Contact(stove, "OnCollisionEnter", bottle);
        // The run goes well past the 0.5 s duration. After it the door stands at 90° on x, the
        // burner is red and the smoke is on.
        Engine.Run(1.6f);
        Assert.Equal(90f, door.eulerAngles.x, 3);
        Assert.Equal(red, burner.sharedMaterials[1].color);
        Assert.NotSame(cold, burner.sharedMaterials[1]);
        Assert.True(smoke.activeSelf);

        // The steam object belongs to the bottle. The stove's trigger turns it on while the bottle
        // is inside and off when it leaves.
        steam.SetActive(false);
        Scene.Trigger(stove, "OnTriggerEnter", bottle);
        Assert.True(steam.activeSelf);
        Scene.Trigger(stove, "OnTriggerExit", bottle);
        Assert.False(steam.activeSelf);
    }

    [Fact]
    public void MonsterCarDrivesThePlayerAndResetsOnDisable()
    {
        var car = new GameObject("Car");
        car.SetActive(false);
        var light = Scene.Part<Light>();
        light.enabled = false;
        var halo = new GameObject("Halo");
        halo.SetActive(false);
        var wheel = Scene.Part<Transform>("Wheel");
        var destination = Scene.Part<Transform>("Destination");
        destination.position = new Vector3(10, 5, 5);
        var monsterCar = Engine.Load<MonsterCar>(car, ("thisTransform", car.transform), ("wheels", new[] { wheel }),
            ("carLight", light), ("lightHalo", halo), ("destination", destination), ("duration", 1f));
        car.SetActive(true);
        var bottle = Scene.Bottle();
        // The bottle starts at x 0.5. After 1.1 s of a 1 s drive the car sits at x 10 with y and z
        // at 0, not the destination's 5 and 5. The bottle, carried along, ends at 0.5 + 10 = 10.5,
        // and the wheel has turned 360° on z.
        bottle.transform.position = new Vector3(0.5f, 1, 0);

        Scene.Contact(monsterCar, "OnCollisionEnter", bottle);
        Assert.True(light.enabled);
        Assert.True(halo.activeSelf);
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(10, 0, 0), car.transform.position);
        Assert.Equal(10.5f, bottle.transform.position.x, 3);
        Assert.Equal(360f, wheel.eulerAngles.z, 3);

        Scene.Contact(monsterCar, "OnCollisionExit", bottle);
        // Leaving the car unparents the bottle and turns the light off. Disabling the car
        // mid-contact also hides the halo.
        Assert.Null(bottle.transform.parent);
        Assert.False(light.enabled);
        Scene.Contact(monsterCar, "OnCollisionEnter", bottle);
        car.SetActive(false);
        Assert.False(light.enabled);
        Assert.False(halo.activeSelf);

        // A second car with no wheels or destination, never driven, still turns the light off when
        // disabled, so the reset does not depend on a drive.
        light.enabled = true;
        car.SetActive(true);
        Engine.Load<MonsterCar>(new GameObject("Car"), ("thisTransform", car.transform), ("wheels", new Transform[0]),
            ("carLight", light), ("lightHalo", halo)).gameObject.SetActive(false);
        Assert.False(light.enabled);
    }

    [Fact]
    public void WashingMachineShakesWithThePlayerUntilItLeaves()
    {
        Material off = new Material(), on = new Material();
        var machine = new GameObject("Machine");
        machine.transform.position = new Vector3(0, 2, 3);
        var mesh = Scene.Part<MeshRenderer>();
        var washer = Engine.Load<WashingMachine>(machine, ("thisTransform", machine.transform), ("thisRenderer", mesh), ("wachingOn", on), ("wachingOff", off));
        var bottle = Scene.Bottle();

        // Contact shakes the machine along x only, keeping y at 2 and z at 3. It also swaps in the
        // on material and parents the bottle to the machine.
        Scene.Contact(washer, "OnCollisionEnter", bottle);
        Engine.Step();
        Assert.NotEqual(0f, machine.transform.position.x);
        Assert.Equal(2f, machine.transform.position.y);
        Assert.Equal(3f, machine.transform.position.z);
        Assert.Same(on, mesh.sharedMaterial);
        Assert.Same(machine.transform, bottle.transform.parent);

        Scene.Contact(washer, "OnCollisionExit", bottle);
        var stopped = machine.transform.position;
        // After exit the machine must stay put for 0.1 s, with the off material back and the
        // bottle unparented.
        Engine.Run(0.1f);
        Assert.Equal(stopped, machine.transform.position);
        Assert.Same(off, mesh.sharedMaterial);
        Assert.Null(bottle.transform.parent);
    }

    [Fact]
    public void ToasterLaunchesBothToastsAndResetsOnDisable()
    {
        var ignore = LayerMask.NameToLayer("IgnoreCollision");
        var toasts = new[] { Scene.Part<Rigidbody>("Toast"), Scene.Part<Rigidbody>("Toast") };
        foreach (var toast in toasts)
        {
            toast.isKinematic = true;
            toast.gameObject.layer = ignore;
        }
        var toaster = Scene.Add<RoomToaster>(("firstToast", toasts[0]), ("secondToast", toasts[1]));

        // The Player trigger makes both toasts dynamic with an upward speed of 5. They stay on
        // IgnoreCollision at 0.3 s and are back on Default by 0.6 s.
        Scene.Trigger(toaster, "OnTriggerEnter", Scene.Bottle());
        Assert.All(toasts, t => Assert.Equal((false, 5f), (t.isKinematic, t.velocity.y)));
        Engine.Run(0.3f);
        Assert.All(toasts, t => Assert.Equal(ignore, t.gameObject.layer));
        Engine.Run(0.3f);
        Assert.All(toasts, t => Assert.Equal(LayerMask.NameToLayer("Default"), t.gameObject.layer));

        // Disabling restores kinematic and the IgnoreCollision layer.
        toaster.gameObject.SetActive(false);
        Assert.All(toasts, t => Assert.Equal((true, ignore), (t.isKinematic, t.gameObject.layer)));
    }

    [Fact]
    public void DeskFanBlowsThePlayerUntilItIsPastMaxDistance()
    {
        var particles = Scene.Part<ParticleSystem>();
        var fan = Scene.Add<DeskFanBlow>(("windBlowParticles", particles), ("maxDistance", 2f), ("blowPower", 10f));
        var bottle = Scene.Bottle().GetComponent<Rigidbody>();
        bottle.isKinematic = false;
        bottle.transform.position = new Vector3(0.5f, 0, 0);
        Assert.True(particles.isPlaying);

        Scene.Trigger(fan, "OnTriggerEnter", bottle);
        Engine.Step(0.02f);
        Assert.Contains(("ventilator", fan.transform), MasterAudio.PlayingSounds);
        // Worked number: at 0.5 units from a fan of power 10, one 0.02 s step gives 10 × 0.75 ×
        // 0.02 = 0.15 along x.
        Assert.Equal(10f * 0.75f * 0.02f, bottle.velocity.x, 4);

        // One step at 2.5, past maxDistance 2, ends the push. Back at 0.5 a further step adds
        // nothing, so velocity stays 0.15.
        bottle.transform.position = new Vector3(2.5f, 0, 0);
        Engine.Step();
        bottle.transform.position = new Vector3(0.5f, 0, 0);
        Engine.Step();
        Assert.Equal(10f * 0.75f * 0.02f, bottle.velocity.x, 4);
        bottle.isKinematic = true;

        fan.gameObject.SetActive(false);
        // Disabling stops the ventilator sound tied to this fan's transform, and stops the
        // particles.
        Assert.DoesNotContain(MasterAudio.PlayingSounds, s => s.transform == fan.transform);
        Assert.False(particles.isPlaying);
    }
}
