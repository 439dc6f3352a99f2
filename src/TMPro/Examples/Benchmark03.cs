/*
 * Spawns NumberOfNPC text objects at startup, each a yellow "@" at font size 96 placed at the
 * world origin. SpawnType 0 builds them with TextMeshPro components; any other value uses Unity's
 * legacy TextMesh with TheFont.
 */
using UnityEngine;

namespace TMPro.Examples 
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;

        void Awake()
        {
        }

        // Use this for initialization
        void Start()
        {
            // A NumberOfNPC of zero or less spawns nothing; with the default 12 all twelve objects
            // sit on top of each other, since each gets position (0, 0, 0).
            for (int i = 0; i < NumberOfNPC; i++)
            {
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();
                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    textMeshPro.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    // This branch reads TheFont for both the renderer's material and the TextMesh
                    // font, so TheFont must be assigned whenever SpawnType is not 0.
                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }

    }
}
