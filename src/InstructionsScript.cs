/*
 * Pages between two instruction panels. Only the arrow that leads to the hidden page is shown, and
 * each enable returns to the first page.
 */
using UnityEngine;

public class InstructionsScript : MonoBehaviour {
	public GameObject left, right, instructions1, instructions2;
	
	void OnEnable()
	{
		instructions1.SetActive(true);
		instructions2.SetActive(false);
		
		left.SetActive(false);
		right.SetActive(true);
	}
	
	public void Left()
	{
		left.SetActive(false);
		right.SetActive(true);
		
		instructions2.SetActive(false);
		instructions1.SetActive(true);
	}
	
	public void Right()
	{
		left.SetActive(true);
		right.SetActive(false);
		
		instructions1.SetActive(false);
		instructions2.SetActive(true);
	}
}
