using UnityEngine;

namespace ValneMex
{
    /// <summary>
    /// Moves its object to one of its positions, with a tween unless asked to jump there.
    /// </summary>
    public class AnimateTweenUsingPositionArray : MonoBehaviour
    {
        public Vector3[] positions;

        public void MoveToPostion(int index, bool instant, float time)
        {
            if (instant)
                transform.position = positions[index];
            else
                LeanTween.move(gameObject, positions[index], time);
        }
    }
}
