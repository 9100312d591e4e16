// Stand-in for Unity's engine: renderers, materials, lights, particles and animators keep their
// state so that a run can read it; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material
    {
        public string name;
        public Color color;
        public Vector2 mainTextureOffset;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            color = source.color;
            mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Renderer : Component
    {
        private bool ownMaterials;

        public Material[] sharedMaterials { get; set; } = new Material[1];

        public Material sharedMaterial
        {
            get => sharedMaterials[0];
            set => sharedMaterials[0] = value;
        }

        // The first access gives the renderer its own copies of its materials.
        public Material[] materials
        {
            get
            {
                if (!ownMaterials)
                {
                    sharedMaterials = Array.ConvertAll(sharedMaterials, m => new Material(m));
                    ownMaterials = true;
                }
                // This stub returns the renderer's own array, so writing an element changes the
                // renderer, whereas Unity returns a new copy of the array on each read.
                return sharedMaterials;
            }
        }

        public Material material => materials[0];
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Light : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }
}
