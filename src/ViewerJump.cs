/*
 * Moves the viewer between seven fixed seat rows. Keypad plus steps toward row 1 and keypad minus
 * steps toward row 7, clamped at both ends. Each row sits about 0.585 higher and 1.605 further
 * back than the one before.
 */
using UnityEngine;

public class ViewerJump : MonoBehaviour 
{
	public GameObject viewer;
	
	Vector3 row1 = new Vector3(0.0f,0f,0f);
	Vector3 row2 = new Vector3(0f,0.5850441f,-1.60471f);
	Vector3 row3 = new Vector3(0f,1.1700882f,-3.20942f);
	Vector3 row4 = new Vector3(0f,1.7551322f,-4.81413f);
	Vector3 row5 = new Vector3(0f,2.3401763f,-6.41884f);
	Vector3 row6 = new Vector3(0f,2.9252205f,-8.02355f);
	Vector3 row7 = new Vector3(0f,3.5102644f,-9.62826f);
	
	/// <summary>
	/// Starts at the back row, matching the Start call. Every key press keeps it within 1 to 7.
	/// </summary>
	int currentRow = 7;
	
	void Start () 
	{
		changeRow(7);	
	}
	
	void Update () 
	{
		
		if(Input.GetKeyDown(KeyCode.KeypadPlus))
		{
			currentRow--;
			// For example, at row 1, pressing plus gives 0, which is clamped back to 1, so the
			// viewer stays put.
			if(currentRow <=1)
			{
				currentRow=1;
			}
			
			Debug.Log("Pressed + "+currentRow);
			changeRow(currentRow);
		
		}else if(Input.GetKeyDown(KeyCode.KeypadMinus))
		{
			currentRow++;
			if(currentRow >=7)
			{
				currentRow=7;
			}
			
			Debug.Log("Pressed - "+currentRow);

			changeRow(currentRow);
	
		}
				
	}
	
	/// <summary>
	/// Sets a world position. Any row outside 1 to 7 leaves the viewer where it is.
	/// </summary>
	void changeRow(int row)
	{
		if(row==1)
		{			
			viewer.transform.position = row1;
			
		}else if(row==2)
		{
			viewer.transform.position = row2;			
		
		}else if(row==3)
		{
			viewer.transform.position = row3;			
		
		}else if(row==4)
		{			
			viewer.transform.position = row4;
			
		}else if(row==5)
		{			
			viewer.transform.position = row5;
			
		}else if(row==6)
		{			
			viewer.transform.position = row6;
			
		}else if(row==7)
		{			
			viewer.transform.position = row7;
			
		}
	}
}
