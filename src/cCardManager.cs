/*
 * Holds the list of mushroom cards, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;


public class cCardManager : MonoBehaviour
{
	public List<cMushRoom> _Cardlist = new List<cMushRoom>();
}
