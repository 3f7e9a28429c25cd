/*
 * Runs RandomPerson once when the object starts.
 */
using UnityEngine;

public class ReplaceRandonPerson : MonoBehaviour
{
    public PeoplePositions peoplePositions;
    void Start()
    {
        RandomPerson();
    }

    public void RandomPerson()
    {

    }

}
