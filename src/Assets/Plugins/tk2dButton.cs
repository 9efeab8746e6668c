/*
 * Turns a GameObject that already has a tk2d sprite into a clickable tk2dButton. Callers first
 * store the sprite names, scale and timing, and collider shape through the write-only properties.
 * They then call MakeButton, which reuses or adds the tk2dButton and BoxCollider and copies the
 * stored values onto them. The second overload also subscribes a handler to the button-down event.
 * One instance can configure many objects, because the stored values are only read during
 * MakeButton.
 */
using UnityEngine;
using Button_tk2d;

namespace Button_tk2d
{
    public class Set_tk2dButton
    {
        /// <summary>
        /// Sprite names handed to the button for its up, down and pressed states; they stay empty
        /// unless set.
        /// </summary>
        string sprite_up = string.Empty;
        string sprite_down = string.Empty;
        string sprite_press = string.Empty;

        /// <summary>
        /// Copied to tk2dButton.targetScale; it defaults to 1, while the scale and wait times
        /// default to 0.
        /// </summary>
        float targetScale = 1;
        float scaleTime;
        float pressWaitTime;

        bool isTrigger = false;

        /// <summary>
        /// Collider centre and size in the XY plane; when applied, the centre gets Z 0 and the box
        /// gets a depth of 0.2.
        /// </summary>
        Vector2 colider_Center = Vector2.zero;
        Vector2 colider_Size = Vector2.zero;

        #region Getter&Setter
        public string _sprite_up { set { sprite_up = value; } }
        public string _sprite_down { set { sprite_down = value; } }
        public string _sprite_press { set { sprite_press = value; } }
        public float _targetScale { set { targetScale = value; } }
        public float _scaleTime { set { scaleTime = value; } }
        public float _pressWaitTime { set { pressWaitTime = value; } }
        public bool _isTrigger { set { isTrigger = value; } }
        public Vector2 _colider_Center { set { colider_Center = value; } }
        public Vector2 _colider_Size { set { colider_Size = value; } }
        #endregion

        #region public
        public void MakeButton(GameObject temp_go)
        {
            // Throws when none of the tk2d sprite types is present, so the button is never
            // attached to an object without a sprite.
            if (IsContainSPrite(temp_go))
            {
                tk2dButton temp_button   = Component<tk2dButton>(temp_go) as tk2dButton;
                BoxCollider temp_collider= Component<BoxCollider>(temp_go) as BoxCollider;
                Setting_Button(temp_button);
                Setting_BoxColider(temp_collider);
            }
            else
            {
                throw new System.NotImplementedException("GameObject not contain tk2d Sprite");
            }
        }

        public void MakeButton(GameObject temp_go, tk2dButton.ButtonHandlerDelegate buttonHandlerDelegate)
        {
            if (IsContainSPrite(temp_go))
            {
                tk2dButton temp_button = Component<tk2dButton>(temp_go) as tk2dButton;
                BoxCollider temp_collider = Component<BoxCollider>(temp_go) as BoxCollider;
                Setting_Button(temp_button);
                Setting_BoxColider(temp_collider);
                // The handler is added with +=, so calling MakeButton twice on the same object
                // registers it twice.
                AddDownEvent(temp_button, buttonHandlerDelegate);
            }
            else
            {
                throw new System.NotImplementedException("GameObject not contain tk2d Sprite");
            }
        }
        #endregion

        #region Setting Button
        void Setting_Button(tk2dButton tk2DButton)
        {
            tk2DButton.buttonDownSprite = sprite_down;
            tk2DButton.buttonUpSprite = sprite_up;
            tk2DButton.buttonPressedSprite = sprite_press;
            tk2DButton.targetScale = targetScale;
            tk2DButton.scaleTime = scaleTime;
            tk2DButton.pressedWaitTime = pressWaitTime;
        }
        void Setting_BoxColider(BoxCollider boxCollider)
        {
            boxCollider.isTrigger = isTrigger;
            // Z is fixed: the centre sits at depth 0 and the box is 0.2 deep, e.g. a size of (2,1)
            // becomes (2,1,0.2).
            boxCollider.center = new Vector3(colider_Center.x, colider_Center.y, 0);
            boxCollider.size = new Vector3(colider_Size.x, colider_Size.y, 0.2f);
        }
        #endregion

        #region Add Event
        void AddDownEvent(tk2dButton tk2DButton, tk2dButton.ButtonHandlerDelegate buttonHandlerDelegate)
        {
            tk2DButton.ButtonDownEvent += buttonHandlerDelegate;
        }
        void AddUpEvent(tk2dButton tk2DButton, tk2dButton.ButtonHandlerDelegate buttonHandlerDelegate)
        {
            tk2DButton.ButtonUpEvent += buttonHandlerDelegate;
        }
        void AddPressEvent(tk2dButton tk2DButton, tk2dButton.ButtonHandlerDelegate buttonHandlerDelegate)
        {
            tk2DButton.ButtonPressedEvent += buttonHandlerDelegate;
        }
        #endregion

        #region privte
        /// <summary>
        /// Checks four tk2d sprite component types in turn and returns true at the first one found.
        /// </summary>
        bool IsContainSPrite(GameObject temp_go)
        {
            if (temp_go.GetComponent<tk2dSprite>())
                return true;
            if (temp_go.GetComponent<tk2dSlicedSprite>())
                return true;
            if (temp_go.GetComponent<tk2dTiledSprite>())
                return true;
            if (temp_go.GetComponent<tk2dClippedSprite>())
                return true;

            return false;
        }

        /// <summary>
        /// Returns the existing component of type T or adds one, so repeated calls reuse components
        /// instead of duplicating them; callers cast the result.
        /// </summary>
        Component Component<T>(GameObject temp_go)
        {
            if (temp_go.GetComponent(typeof(T)))
                return temp_go.GetComponent(typeof(T));
            return temp_go.AddComponent(typeof(T));
        }
        #endregion

    }
}
