// The start. It plays the host's part that Unity plays in the game: it builds one room in code as
// a scene would hold it, runs the scripts' start-up, then a few seconds of frames while the player
// bottle flips from prop to prop, and prints what the scripts log and the props' state.
using System.Linq;
using DarkTonic.MasterAudio;
using Facebook.Unity;
using GameAnalyticsSDK;
using UnityEngine;

Engine.Load<GameSettings>(new GameObject("GameSettings"));
Engine.Load<GameManager>(new GameObject("GameManager"));
Engine.Load<MasterAudio>(new GameObject("MasterAudio"));
Engine.Load<MuteController>(new GameObject("MuteController"));

var bottle = new GameObject("Bottle") { tag = "Player" };
bottle.transform.position = new Vector3(0, 1, 0);
var body = Engine.Load<Rigidbody>(bottle);
body.isKinematic = true;
Engine.Load<Collider>(bottle);
Engine.Load<BottleControl>(bottle, ("steam", new GameObject("Steam")));
var sparkles = Engine.Load<ParticleSystem>(new GameObject("Sparkles"));
Engine.Load<PremiumBottle>(bottle, ("particles", sparkles));

var camera = new GameObject("Camera");
camera.transform.position = new Vector3(0, 1, -10);
Engine.Load<CameraFollow>(camera, ("trackingObject", bottle.transform), ("offset", new Vector3(-1, 0, 0)));

GameObject Prop(string name, float x)
{
    var prop = new GameObject(name);
    prop.transform.position = new Vector3(x, 0, 0);
    return prop;
}

var table = Engine.Load<Collider>(Prop("Table", 0));
var water = Engine.Load<ParticleSystem>(new GameObject("Water"));
var cooler = Engine.Load<WaterCooler>(Prop("WaterCooler", 2), ("particles", water));
Material microwaveOff = new Material { name = "MicrowaveOff" }, microwaveOn = new Material { name = "MicrowaveOn" };
var microwaveMesh = Engine.Load<MeshRenderer>(Prop("Microwave", 4));
microwaveMesh.sharedMaterial = microwaveOff;
var microwave = Engine.Load<RoomMicrowave>(microwaveMesh.gameObject, ("microwaveMesh", microwaveMesh), ("microwaveOffMat", microwaveOff), ("microwaveOnMat", microwaveOn));
var speakerAnimator = Engine.Load<Animator>(Prop("Loudspeaker", 6));
var loudspeaker = Engine.Load<RoomLoudspeaker>(speakerAnimator.gameObject, ("thisAnimator", speakerAnimator));
var washerMesh = Engine.Load<MeshRenderer>(Prop("WashingMachine", 8));
var washer = Engine.Load<WashingMachine>(washerMesh.gameObject, ("thisTransform", washerMesh.transform), ("thisRenderer", washerMesh),
    ("wachingOn", new Material { name = "WashingOn" }), ("wachingOff", new Material { name = "WashingOff" }));
var car = Prop("MonsterCar", 10);
car.SetActive(false);
var carLight = Engine.Load<Light>(new GameObject("CarLight"));
carLight.enabled = false;
var halo = new GameObject("Halo");
halo.SetActive(false);
var monsterCar = Engine.Load<MonsterCar>(car, ("thisTransform", car.transform), ("wheels", new[] { Prop("Wheel", 10).transform }),
    ("carLight", carLight), ("lightHalo", halo), ("destination", Prop("Destination", 13).transform), ("duration", 1.5f));
car.SetActive(true);

Engine.RunInitializeOnLoadMethods(typeof(AppAnalytics).Assembly);
// The player accepts the consent prompt.
GameData.Instance.AnalyticsConsent = true;
AppAnalytics.LevelStart();

void Contact(Component prop, string message)
{
    prop.gameObject.SendMessage(message, new Collision(bottle));
    bottle.SendMessage(message, new Collision(prop.gameObject));
}

Component standingOn = table;
var stops = new (Component prop, System.Func<string> state)[]
{
    (cooler, () => "water flowing: " + water.isPlaying),
    (microwave, () => "material: " + microwaveMesh.sharedMaterial.name),
    (loudspeaker, () => "triggers: " + string.Join(", ", speakerAnimator.triggers)),
    (washer, () => "material: " + washerMesh.sharedMaterial.name + ", bottle held by " + bottle.transform.parent.name),
    (monsterCar, () => "driven to " + car.transform.position + ", light on: " + carLight.enabled)
};
foreach (var (prop, state) in stops)
{
    // The flip: the bottle leaves what it stands on and lands on the next prop a second later.
    Contact(standingOn, "OnCollisionExit");
    body.isKinematic = false;
    body.velocity = new Vector3(prop.transform.position.x - bottle.transform.position.x, 4.905f, 0);
    Engine.Step();
    Debug.Log("Bottle in the air, sparkling: " + sparkles.isPlaying);
    Engine.Run(0.98f);
    body.isKinematic = true;
    bottle.transform.position = prop.transform.position + new Vector3(0, 1, 0);
    Contact(prop, "OnCollisionEnter");
    Engine.Run(2f);
    standingOn = prop;
    Debug.Log("Bottle on " + prop.name + " at " + bottle.transform.position + ", camera at " + camera.transform.position + "; " + state());
}

AppAnalytics.LevelFinish();

Debug.Log("Sounds played: " + string.Join(", ", MasterAudio.PlayingSounds.Select(s => s.sound)));
Debug.Log("GameAnalytics events: " + string.Join(", ", GameAnalytics.SentEvents));
Debug.Log("Facebook events: " + string.Join(", ", FB.SentEvents.Select(e => e.logEvent)));
