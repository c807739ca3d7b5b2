/*
 * Keeps a row of four mine carts and shifts them one slot to the right for each new cart, reusing
 * the rightmost cart as the newcomer on the left. Awake builds the carts at x -240, 0, 240 and
 * 480. MoveNewCar slides the first three to 0, 240 and 480, and drops the last one at -480 and
 * slides it to -240. The tween of the reused cart triggers MoveCompleted for the whole row. Update
 * feeds queued multipliers from NewCarList only when no move is running; AddNewCar moves straight
 * away.
 */
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SlotsGoldRushMineCarPanel : MonoBehaviour
{
    public SlotsGoldRushMineCar CarItemModel;
    protected List<SlotsGoldRushMineCar> CarList;
    protected bool IsMoving;
    protected List<int> NewCarList;
    protected int PosXOffset = 240;
    protected int PosY = 40;
    protected float MoveTime = 1.6f;

    public void Awake()
    {
        NewCarList = new List<int>();
        CarList = new List<SlotsGoldRushMineCar>();
        for (int i = 0; i < 4; i++)
        {
            SlotsGoldRushMineCar carItem = Instantiate(CarItemModel);
            carItem.name = "Car";
            carItem.transform.SetParent(transform);
            carItem.transform.localScale = Vector3.one;
            carItem.transform.localEulerAngles = Vector3.zero;
            // x = 240 * (i - 1), so carts 0 to 3 sit at -240, 0, 240 and 480, all at y 40.
            carItem.transform.localPosition = new Vector2(PosXOffset * (i - 1), PosY);
            carItem.SetMultText(2);

            CarList.Add(carItem);
        }
    }

    public void Start()
    {

    }
    public void OnDestroy()
    {

    }

    public void AddNewCar(int mult)
    {
        MoveNewCar(mult);
    }

    protected void MoveNewCar(int mult)
    {
        IsMoving = true;
        for (int i = 0; i < CarList.Count - 1; i++)
        {
            CarList[i].transform.DOKill();
            CarList[i].transform.DOLocalMoveX(i * PosXOffset, MoveTime);
            // Only the carts that end at x 0 and x 240 (i < 2) double their multiplier. The cart
            // moving to 480 keeps its value.
            CarList[i].StartMove(i < CarList.Count - 2);
        }
        SlotsGoldRushMineCar endCar = CarList[CarList.Count - 1];
        endCar.transform.DOKill();
        endCar.transform.localPosition = new Vector2(PosXOffset * -2, PosY);
        // The reused cart moves to the front of the list, so list order always matches
        // left-to-right position.
        CarList.Remove(endCar);
        CarList.Insert(0, endCar);
        // Only this tween reports completion. MoveCompleted then tells each cart, passing addMult
        // false to the new cart at index 0.
        endCar.transform.DOLocalMoveX(-PosXOffset, MoveTime).OnComplete(MoveCompleted);
        endCar.StartMove();
        endCar.SetMultText(mult);
    }

    public void MoveCompleted()
    {
        for (int i = 0; i < CarList.Count; i++)
        {
            CarList[i].MoveCompleted(i > 0);
        }
        IsMoving = false;
    }

    /// <summary>
    /// reel indexes the list in left-to-right order.
    /// </summary>
    public void PlayCarWinAnimation(int reel, int row)
    {
        CarList[reel].PlayWinning(row);
    }

    public void StopCarWinAnimation()
    {
        for (int i = 0; i < CarList.Count; i++)
        {
            CarList[i].StopWinning();
        }
    }

    public void Update()
    {
        // Takes one queued multiplier per frame, and only when the previous shift has finished, so
        // moves never overlap.
        if (!IsMoving && NewCarList.Count > 0)
        {
            MoveNewCar(NewCarList[0]);
            NewCarList.RemoveAt(0);
        }
    }
}
