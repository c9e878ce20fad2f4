/*
 * Inspector data: four LevelupPart slots with a cost array each, plus a sprite array for the
 * first.
 */
using UnityEngine;

public class CarData : MonoBehaviour
{
    public LevelupPart part1;
    public int[] costpart1;
    public Sprite[] costpart_1;
    public LevelupPart part2;
    public int[] costpart2;
    public LevelupPart part3;
    public int[] costpart3;
    public LevelupPart part4;
    public int[] costpart4;
    void Start()
    {

    }


    void Update()
    {

    }
}
