/*
 * Lets the player drag a game object with the mouse and, when it reaches its target area, snap it
 * in place and keep it there. On press the code records the grab offset and the item's start
 * position in the shared GameManager.Instance.old_position, hides the cursor, raises
 * ActionDownEvent and moves a "hand" or "hand1" object to a spot chosen by the item's name or tag.
 * Each drag frame follows the pointer, raises ActionMoveEvent and tests a rectangle for that item.
 * Inside it the item snaps, drop() ends the drag and a scene component is told. A release outside
 * any target sends the item back to old_position and moves the helper objects again.
 */
using System;
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Only the z of this vector is read, as the depth passed to ScreenToWorldPoint in both
    /// OnMouseDown and OnMouseDrag.
    /// </summary>
    Vector3 screenPoint;
    Vector3 offset;
    /// <summary>
    /// Handlers take no arguments. The down event fires on press, move on every drag frame, and up
    /// on release or inside drop(), each only when something is subscribed.
    /// </summary>
    public event Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;
    void OnMouseDown()
    {
        // Stores the item position minus the pointer's world point so the drag keeps the grab spot
        // under the pointer. An item at (1, 2) grabbed at world (0.5, 1.5) gives offset (0.5,
        // 0.5), and OnMouseDrag adds it back.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // Kept on the shared GameManager rather than here, and read by OnMouseUp to put the item
        // back. It is written after ActionDownEvent, so a handler that moves the item changes the
        // saved spot.
        GameManager.Instance.old_position = gameObject.transform.position;
        // The knife plays the click and shows the "line" sprite, which OnMouseUp hides again. The
        // knife has no drop target in OnMouseDrag, so it always returns on release.
        if (gameObject.transform.name == "knife")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
           GameObject.Find("line").GetComponent<SpriteRenderer>().enabled = true;
        }
        // The click sound runs while a bottle is held and is stopped in OnMouseUp or drop().
        if (gameObject.transform.tag == "botl_tag")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }
        // Each helper move on press is undone in OnMouseUp or moved aside on a successful drop,
        // using fixed coordinates for that item.
        if (gameObject.transform.name == "w_jug")
        {
            GameObject.Find("hand").transform.position = new Vector2(-0.3f, -0.23f);
        }
        if (gameObject.transform.tag == "shape_tag")
        {
            GameObject.Find("hand1").transform.position = new Vector2(1.33f, 0.57f);
        }
        if (gameObject.transform.tag == "snow_s")
        {
            GameObject.Find("hand1").transform.position = new Vector2(-2.8f , 1.75f);
        }
        if (gameObject.transform.tag == "s_piece")
        {
            GameObject.Find("hand").transform.position = new Vector2(0.59f, 1.75f);
        }
        if (gameObject.transform.name == "spoon1")
        {
            GameObject.Find("hand").transform.position = new Vector2(0.12f, 1.57f);
        }
        if (gameObject.transform.tag == "spon_tag")
        {
            GameObject.Find("hand").transform.position = new Vector2(-0.79f, -0.99f);
        }

    }
    void OnMouseDrag()
    {
        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // The new position is the pointer's world point plus the grab offset. It is set before the
        // target checks so they test where the item now is.
        var pos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = pos;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
        if (gameObject.transform.name == "w_jug")
        {
            // Target rectangle bounds are exclusive. At x 1.0, y 0.0 the jug lies inside (0.33 <
            // 1.0 < 1.89, -1.72 < 0.0 < 0.48) and snaps to (1.19, -0.64), while x exactly 0.33
            // does not.
            if (gameObject.transform.position.x > 0.33f)
            {
                if (gameObject.transform.position.x < 1.89f)
                {
                    if (gameObject.transform.position.y > -1.72f)
                    {
                        if (gameObject.transform.position.y < 0.48f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(-8f, -0.23f);
                            gameObject.transform.position = new Vector2(1.19f, -0.64f);
                            // drop() destroys this component, which ends the drag here. OnMouseUp is
                            // then not called for the item, so it keeps the snapped position instead
                            // of returning to old_position, and it cannot be picked up again.
                            drop();
                            GameObject.Find("scene2_obj").GetComponent<scene2>().jug_call_fun();
                        }
                    }
                    
                }
            }
        }
        // The shape drop shrinks "front" to 0.9 wide over two seconds, enables the tk2dButton on
        // "of" and makes it pulse back and forth with no end.
        if (gameObject.transform.tag == "shape_tag")
        {
            if (gameObject.transform.position.x > -0.21f)
            {
                if (gameObject.transform.position.x < 3.8f)
                {
                    if (gameObject.transform.position.y > -1.78f)
                    {
                        if (gameObject.transform.position.y < 1.48f)
                        {
                            GameObject.Find("hand1").transform.position = new Vector2(8f, -0.36f);
                            gameObject.transform.position = new Vector2(1.77f, -0.95f);
                            drop();
                            iTween.ScaleTo(GameObject.Find("front"), iTween.Hash("scale", new Vector3(0.9f, 1, 1) , "easetype" , iTween.EaseType.linear , "time" , 2f));
                            GameObject.Find("of").GetComponent<tk2dButton>().enabled = true;
                            iTween.ScaleTo(GameObject.Find("of"), iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1), "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                        }
                    }
                }
            }
        }
        if (gameObject.transform.tag == "snow_s")
        {
            if (gameObject.transform.position.x > -4.66f)
            {
                if (gameObject.transform.position.x < -1.23f)
                {
                    if (gameObject.transform.position.y > -2.38f)
                    {
                        if (gameObject.transform.position.y < -0.27f)
                        {
                            GameObject.Find("hand1").transform.position = new Vector2(-8f, -0.01f);
                            gameObject.transform.position = new Vector2(-2.95f, -1.41f);
                            drop();
                            // Slides "next" to (3.47, -2.01) after a one-second wait, taking 1.5
                            // seconds.
                            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x" , 3.47f , "y" , -2.01f , "easetype" , iTween.EaseType.linear , "time" , 1.5f , "delay" , 1f));


                        }
                    }

                }
            }
        }
        if (gameObject.transform.tag == "s_piece")
        {
            if (gameObject.transform.position.x > -0.27f)
            {
                if (gameObject.transform.position.x < 1.01f)
                {
                    if (gameObject.transform.position.y > 0.88f)
                    {
                        if (gameObject.transform.position.y < 2.06f)
                        {

                            GameObject.Find("hand").transform.position = new Vector2(8f, -0.01f);
                            gameObject.transform.position = new Vector2(0.52f, 1.63f);
                            drop();
                            // The move is local with a one-second delay, and the next line parents
                            // the item to "bg", so the target 0.25, 0.58 is in bg's space.
                            iTween.MoveTo(gameObject, iTween.Hash("x" , 0.25f , "y" , 0.58f , "easetype" ,iTween.EaseType.easeInOutBounce , "islocal" , true , "time" , 0.6f , "delay" , 1f));
                            gameObject.transform.parent = GameObject.Find("bg").transform;
                            // The count lives on the GameManager and is shared by every s_piece.
                            // The fifth successful drop calls snow_work_call once; a sixth would
                            // pass 5 and not call it again.
                            GameManager.Instance.s_count++;
                            Debug.Log(GameManager.Instance.s_count);
                            if (GameManager.Instance.s_count == 5)
                            {
                                Debug.Log("done");
                                GameObject.Find("objct").GetComponent<scene4>().snow_work_call();
                            }
                        }
                    }

                }
            }
        }
        // spoon1 snaps only while sp_bol1 is true, and this code never clears it. Without the flag
        // the spoon just follows the pointer and returns on release.
        if (gameObject.transform.name == "spoon1" && GameManager.Instance.sp_bol1)
        {
            if (gameObject.transform.position.x > -0.15f)
            {
                if (gameObject.transform.position.x < 2.58f)
                {
                    if (gameObject.transform.position.y > 0.50f)
                    {
                        if (gameObject.transform.position.y < 2.65)
                        {

                            GameObject.Find("hand").transform.position = new Vector2(8f, -0.54f);
                            gameObject.transform.position = new Vector2(2.04f, 1.62f);
                            drop();
                            GameObject.Find("main_obj").GetComponent<scene5>().snow_work_call();
                        }
                    }

                }
            }
        }
        // Uses the same rectangle as spoon1 but a different resting point. Clearing sp_bol2 after
        // the drop stops every other spon_tag item from snapping until something sets it again.
        if (gameObject.transform.tag == "spon_tag" && GameManager.Instance.sp_bol2)
        {
            if (gameObject.transform.position.x > -0.15f)
            {
                if (gameObject.transform.position.x < 2.58f)
                {
                    if (gameObject.transform.position.y > 0.50f)
                    {
                        if (gameObject.transform.position.y < 2.65)
                        {

                            GameObject.Find("hand").transform.position = new Vector2(8f, -0.54f);
                            gameObject.transform.position = new Vector2(-0.04f, -0.74f);
                            drop();
                            GameObject.Find("main_obj").GetComponent<scene5>().cone_call_work();
                            GameManager.Instance.sp_bol2 = false;
                        }
                    }

                }
            }
            
        }
        // Bottles move no helper object, and drop() stops the click sound started on press.
        if (gameObject.transform.tag == "botl_tag")
        {
            if (gameObject.transform.position.x > -1.67f)
            {
                if (gameObject.transform.position.x < 1.69f)
                {
                    if (gameObject.transform.position.y > -2.83f)
                    {
                        if (gameObject.transform.position.y < -0.08f)
                        {

                            gameObject.transform.position = new Vector2(1.11f, -0.62f);
                            drop();
                            GameObject.Find("object").GetComponent<scene8>().botle_call();
                        }
                    }

                }
            }
        }
        // spoon2 and spoon3 share spoon1's rectangle and the spon_tag snap point but need no flag;
        // each calls its own scene5 method.
        if (gameObject.transform.name == "spoon2")
        {
            if (gameObject.transform.position.x > -0.15f)
            {
                if (gameObject.transform.position.x < 2.58f)
                {
                    if (gameObject.transform.position.y > 0.50f)
                    {
                        if (gameObject.transform.position.y < 2.65)
                        {

                            gameObject.transform.position = new Vector2(-0.04f, -0.74f);
                            drop();
                            GameObject.Find("main_obj").GetComponent<scene5>().snow_spoon_Call();
                        }
                    }

                }
            }
        }
        if (gameObject.transform.name == "spoon3")
        {
            if (gameObject.transform.position.x > -0.15f)
            {
                if (gameObject.transform.position.x < 2.58f)
                {
                    if (gameObject.transform.position.y > 0.50f)
                    {
                        if (gameObject.transform.position.y < 2.65)
                        {

                            gameObject.transform.position = new Vector2(-0.04f, -0.74f);
                            drop();
                            GameObject.Find("main_obj").GetComponent<scene5>().spoon_call();
                        }
                    }

                }
            }
        }
    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Any release reached without a drop returns the item to old_position before the helper
        // objects are moved.
        gameObject.transform.position = GameManager.Instance.old_position;
        if (gameObject.transform.name == "knife")
        {
            GameObject.Find("line").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (gameObject.transform.tag == "botl_tag")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Stop();
        }
        if (gameObject.transform.name == "w_jug")
        {
            GameObject.Find("hand").transform.position = new Vector2(2.96f, 0f);
        }
        if (gameObject.transform.tag == "shape_tag")
        {
            GameObject.Find("hand1").transform.position = new Vector2(-3.06f, -0.36f);
        }
        if (gameObject.transform.tag == "snow_s")
        {
            GameObject.Find("hand1").transform.position = new Vector2(1.86f, -0.01f);
        }
        if (gameObject.transform.tag == "s_piece")
        {
            GameObject.Find("hand").transform.position = new Vector2(3.61f, -0.66f);
        }
        if (gameObject.transform.name == "spoon1")
        {
            GameObject.Find("hand").transform.position = new Vector2(4.22f, -0.54f);
        }
    }
    /// <summary>
    /// Ends the drag on a drop: the release that OnMouseUp would give, without sending the item
    /// back, then destroys this component.
    /// </summary>
    void drop()
    {
        // Repeats the cursor, event and sound steps of OnMouseUp but leaves the item where it was
        // snapped.
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        if (gameObject.transform.tag == "botl_tag")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Stop();
        }
        // Removes only this component, not the game object. Unity destroys it at the end of the
        // frame, so the caller's remaining statements, such as the scene calls after drop(), still
        // run in this call.
        Destroy(this);
    }
}
