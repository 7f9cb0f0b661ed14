/*
 * Lets the player drag a sprite with the mouse, optionally swapping its tk2d sprite and raising
 * its sorting order while held. OnMouseDown records the start position and the cursor offset.
 * OnMouseDrag moves the object by that offset, either freely or kept inside a box of limits.
 * OnMouseUp undoes the drag changes and can snap the object back. iTween motion is paused for the
 * drag, listeners can hook the down, move and up events, and PauseDragBehaviour and
 * ResumeDragBehaviour switch dragging off and on.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class DragBehaviour : MonoBehaviour 
{	
	/// <summary>
	/// initialPos holds only x and y at mouse-down; offset keeps the grab point under the cursor so
	/// the object's centre does not jump to the pointer.
	/// </summary>
	Vector3 initialPos ,screenPoint,offset;
	/// <summary>
	/// isReadyToDrag gates only OnMouseDrag; isReadyToMouseDown gates mouse-down and drag, is
	/// cleared only by PauseDragBehaviour and is set again in OnMouseUp.
	/// </summary>
	bool isReadyToDrag = true,isReadyToMouseDown = true;
	string initialSpriteName;
	[SerializeField] string dragSpriteName;
	[SerializeField] int dragSortingOrder = 50;
	int sortingOrder ;
	[SerializeField]bool isLastPosition,isChangeSprite;
    [SerializeField]bool isInitialSpriteOnRelease = true;
	[SerializeField] bool isConstrained,isMoveInOneDirection,isBottomToUp,isLeftToRight;
	/// <summary>
	/// The limits are exclusive: free movement happens only strictly inside them, and positions on
	/// or past one edge get pinned to it.
	/// </summary>
	[SerializeField] float lowerLimitX,upperLimitX,lowerLimitY,upperLimitY;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	//Getters and Setters
	public string InitialSpriteName {
		get{ return this.initialSpriteName;}
		set{this.initialSpriteName = value;}
	}
	
	public int SortingOrder {
		get{ return this.sortingOrder;}
		set{this.sortingOrder = value;}
	}
	public int DragSortingOrder {
		get{ return this.dragSortingOrder;}
		set{this.dragSortingOrder = value;}
	}
	
	public string DragSpriteName {
		get{ return this.dragSpriteName;}
		set{this.dragSpriteName = value;}
	}
	
	public bool IsLastPosition {
		get{ return this.isLastPosition;}
		set{this.isLastPosition = value;}
	}
	
	public bool IsChangeSprite {
		get{ return this.isChangeSprite;}
		set{this.isChangeSprite = value;}
	}
	
	public bool IsInitialSpriteOnRelease {
		get{ return this.isInitialSpriteOnRelease;}
		set{this.isInitialSpriteOnRelease = value;}
	}
	public bool IsConstrained {
		get{ return this.isConstrained;}
		set{this.isConstrained = value;}
	}
	public bool IsMoveInOneDirection {
		get{ return this.isMoveInOneDirection;}
		set{this.isMoveInOneDirection = value;}
	}
	public bool IsBottomToUp {
		get{ return this.isBottomToUp;}
		set{this.isBottomToUp = value;}
	}
	public bool IsLeftToRight {
		get{ return this.isLeftToRight;}
		set{this.isLeftToRight = value;}
	}
	public float LowerLimitX {
		get{ return this.lowerLimitX;}
		set{this.lowerLimitX = value;}
	}
	public float UpperLimitX {
		get{ return this.upperLimitX;}
		set{this.upperLimitX = value;}
	}
	public float LowerLimitY {
		get{ return this.lowerLimitY;}
		set{this.lowerLimitY = value;}
	}
	public float UpperLimitY {
		get{ return this.upperLimitY;}
		set{this.upperLimitY = value;}
	}
	
	void Start ()
	{
		// The resting sorting order is read once and restored on every release; initialSpriteName
		// is captured only when sprite swapping is on and a tk2dSprite exists.
		sortingOrder = GetComponent<Renderer>().sortingOrder;
		if(isChangeSprite && GetComponent<tk2dSprite>() != null)
			initialSpriteName = GetComponent<tk2dSprite>().CurrentSprite.name;
	}
	


    public void OnMouseDown()
    {
        if (!isReadyToMouseDown)
            return;

		initialPos.x = transform.position.x;
		initialPos.y = transform.position.y;
		
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		
		if(ActionDownEvent != null)
			ActionDownEvent();

		if(isChangeSprite)
		{
			gameObject.GetComponent<tk2dSprite>().SetSprite(dragSpriteName);
		}

		// Keeps running iTween motion from fighting the drag until OnMouseUp resumes it.
		iTween.Pause(gameObject);
	
		gameObject.GetComponent<Renderer>().sortingOrder = dragSortingOrder;

	}

	public void OnMouseDrag()
    {
		if(!isReadyToDrag)
				return;

        if (!isReadyToMouseDown)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		if(!isConstrained)
		{
	        transform.position = curPosition;
		}
		else
		{
			if((curPosition.x < upperLimitX && curPosition.x > lowerLimitX) && (curPosition.y < upperLimitY && curPosition.y > lowerLimitY))
			{
				transform.position = curPosition;
			}
			// Past the left edge with y strictly inside, x is pinned to lowerLimitX: limits x
			// -2..2, y -3..3 and cursor (-2.5, 1) give (-2, 1), with z set to 0. With
			// one-direction movement, isBottomToUp lets y only rise, otherwise only fall. Points
			// past a corner match no branch and leave the object where it is.
			if(curPosition.x <= lowerLimitX && curPosition.x <upperLimitX && (curPosition.y < upperLimitY && curPosition.y > lowerLimitY))
			{
				if(!isMoveInOneDirection)
				{
					transform.position =  new Vector2(lowerLimitX,curPosition.y);
				}
				else if(isBottomToUp)
				{	
					if(curPosition.y > transform.position.y)
						transform.position = new Vector2(lowerLimitX,curPosition.y);
				}
				else
				{
					if(curPosition.y < transform.position.y)
						transform.position =  new Vector2(lowerLimitX,curPosition.y);
				}
			}
			else if(curPosition.x > lowerLimitX && curPosition.x >=upperLimitX && (curPosition.y < upperLimitY && curPosition.y > lowerLimitY))
			{
				if(!isMoveInOneDirection)
				{
					transform.position =  new Vector2(upperLimitX,curPosition.y);
				}
				else if(isBottomToUp)
				{	
					if(curPosition.y > gameObject.transform.position.y)
						transform.position = new Vector2(upperLimitX,curPosition.y);
				}
				else
				{
					if(curPosition.y < gameObject.transform.position.y)
						transform.position =  new Vector2(upperLimitX,curPosition.y);
				}
			}
			else if(curPosition.y <= lowerLimitY && curPosition.y <upperLimitY && curPosition.x < upperLimitX && curPosition.x > lowerLimitX)
			{
				if(!isMoveInOneDirection)
				{
					transform.position =  new Vector2(curPosition.x,lowerLimitY);
				}
				else if(isLeftToRight)
				{	
					if(curPosition.x > gameObject.transform.position.x)
						transform.position = new Vector2(curPosition.x,lowerLimitY);
				}
				else
				{
					if(curPosition.x < gameObject.transform.position.x)
						transform.position =  new Vector2(curPosition.x,lowerLimitY);
				}
			}
			else if(curPosition.y > lowerLimitY && curPosition.y >=upperLimitY && curPosition.x < upperLimitX && curPosition.x > lowerLimitX)
			{
				if(!isMoveInOneDirection)
				{
					transform.position =  new Vector2(curPosition.x,upperLimitY);
				}
				else if(isLeftToRight)
				{	
					if(curPosition.x > gameObject.transform.position.x)
						transform.position = new Vector2(curPosition.x,upperLimitY);
				}
				else
				{
					if(curPosition.x < gameObject.transform.position.x)
						transform.position =  new Vector2(curPosition.x,upperLimitY);
				}
			}
		}

		// Fired on every drag frame that passes the gates, even if the position did not change.
		if(ActionMoveEvent != null)
			ActionMoveEvent();
	}
	
	public void OnMouseUp()
    {
        if(isLastPosition)
			transform.position = new Vector2(initialPos.x , initialPos.y);
		
		Cursor.visible = true;

		if(ActionUpEvent != null)
			ActionUpEvent();
		
		if(isChangeSprite && GetComponent<tk2dSprite>() != null && isInitialSpriteOnRelease)
		{
			gameObject.GetComponent<tk2dSprite>().SetSprite(initialSpriteName);
		}

		iTween.Resume(gameObject);
		
		gameObject.GetComponent<Renderer>().sortingOrder = sortingOrder;

        isReadyToMouseDown = true;

        // Runs after the initial sprite is restored, so for objects named with "Scissors" this
        // sprite wins.
        if (gameObject.name.Contains("Scissors"))
        {
            GetComponent<tk2dSprite>().SetSprite("GP_SCISSOR_BAR");
        }
	}
	
	public void PauseDragBehaviour(bool isInitialPosition = true)
	{
		GetComponent<BoxCollider>().enabled = false;
		isReadyToDrag = false;
		
		// OnMouseUp restores position, sprite, tweens and sorting order but sets
		// isReadyToMouseDown to true, so clearing it must come after this call.
		if(isInitialPosition)
			OnMouseUp();
        isReadyToMouseDown = false;
    }
	
	/// <summary>
	/// isReadyToMouseDown stays false until OnMouseUp next runs, so mouse-down and drag are ignored
	/// until then.
	/// </summary>
	public void ResumeDragBehaviour()
	{
		GetComponent<BoxCollider>().enabled = true;
		isReadyToDrag = true;
	}
		
}
