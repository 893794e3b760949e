using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Foundation.CALTANEX
{
    // Load a partner asset from the CDN
    [RequireComponent(typeof(Image))]
    public class PartnerAsset : MonoBehaviour
    {
        /// <summary>
        /// File name appended to the partner assets root on the CDN; it is also the cache key, so
        /// identical names share one download.
        /// </summary>
        public string fileName;

        public bool setNativeSize;

        /// <summary>
        /// Left and right sprite border in pixels for nine-slice stretching; top and bottom borders
        /// are always zero.
        /// </summary>
        public int border;

        private void Start()
        {
            // Loads whatever name was set in the inspector; if SetAssetName runs first, a second
            // request is made, and the cache either merges it with the pending one or answers it
            // at once.
            LoadSprite();
        }

        // Set the file name of the asset to be loaded and begin loading immediately
        public void SetAssetName(string newAssetName)
        {
            fileName = newAssetName;
            LoadSprite();
        }

        // Fetch the file
        private void LoadSprite()
        {
            // The name provided with specify the image file name to load from the CDN
            PartnerAssetCache.GetSprite(fileName, delegate(Texture2D texture)
            {
                // The PartnerAsset object could have been cleaned up by the level it was loaded in switching to a new level
                // before this callback is triggered. This callback is being triggered by something on a DontDestroyOnLoad object
                // so this check makes sure that the file data is collected safely if PartnerAssetCache still has the image cached,
                // while also preventing an exception from being thrown when attempting to run code on an object that no longer exists
                if (this == null)
                {
                    return;
                }

                // The texture is null when a preload that allows failure failed to download, and
                // SetTexture would then throw on texture.width.
                if (texture == null)
                {
                    return;
                }

                SetTexture(texture);
            });
        }

        // The texture is now available immediately, either from the request that necessary before calling this or from a separate
        // request that has already been resolved, so set the texture to make the image asset available
        public void SetTexture(Texture2D texture)
        {
            // Check to make sure we're still around since this was last checked. Otherwise, we'll run into a problem trying to access
            // things on a null object.
            if (this != null)
            {
                // Update the raw image texture using the loaded texture
                var imageSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f, 0, SpriteMeshType.FullRect,
                    new Vector4(border, 0, border, 0));

                // The Image is guaranteed by RequireComponent, so this lookup is not checked for
                // null.
                var image = GetComponent<Image>();
                image.sprite = imageSprite;

                // Set the size manually, now that the correct size has been applied to the rect
                if (setNativeSize)
                {
                    // Uses the sprite's pixel size at 100 pixels per unit, overriding any size set
                    // on the rect in the layout.
                    image.SetNativeSize();
                }
            }
        }
    }
}
