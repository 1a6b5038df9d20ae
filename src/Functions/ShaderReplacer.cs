using UnityEngine;

namespace LorveTia.Functions
{
    /// <summary>
    /// Bundled materials carry copies of the game's shaders; each is swapped for the shader of the
    /// same name that the game has loaded, where there is one.
    /// </summary>
    public static class ShaderReplacer
    {
        public static void Replace(GameObject gameObject)
        {
            foreach (Renderer renderer in gameObject.GetComponentsInChildren<Renderer>(true))
            {
                foreach (Material material in renderer.sharedMaterials)
                {
                    Shader shader = Shader.Find(material.shader.name);
                    if (shader != null)
                    {
                        material.shader = shader;
                    }
                }
            }
        }
    }
}
