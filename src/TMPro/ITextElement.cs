/*
 * Contract for text elements that a canvas can rebuild, exposing their shared material and ID.
 */
using UnityEngine;
using UnityEngine.UI;


namespace TMPro
{
    public interface ITextElement
    {
        Material sharedMaterial { get; }

        void Rebuild(CanvasUpdate update);

        int GetInstanceID();
    }
}
