/*
 * Supplies the canvas game object to the loader, adding a CanvasFacebookGameObject component if
 * none exists and giving it a CanvasFacebook the first time it has none.
 */
namespace Facebook.Unity.Canvas
{
    using UnityEngine;

    internal class CanvasFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override FacebookGameObject FBGameObject
        {
            get
            {
                var fbComponent = ComponentFactory.GetComponent<CanvasFacebookGameObject>(
                    ComponentFactory.IfNotExist.AddNew);
                if (fbComponent.Facebook == null)
                {
                    fbComponent.Facebook = new CanvasFacebook();
                }
                return fbComponent;
            }
        }
    }
}
