/*
 * Two interfaces that let sprite users register their sprites with an optimizer and receive
 * replacement sprites from it.
 */
using UnityEngine;


namespace ControlFreak2.Internal
{
    public interface ISpriteOptimizer
    {
        Sprite GetOptimizedSprite(Sprite oldSprite);
        void AddSprite(Sprite sprite);
    }

    public interface ISpriteAnimator
    {
        void AddUsedSprites(ISpriteOptimizer optimizer);
        void OnSpriteOptimization(ISpriteOptimizer optimizer);
        MonoBehaviour GetComponent();
    }

}
