/*
 * Declares a private DOTween tween field on a MonoBehaviour component.
 */
using DG.Tweening;
using UnityEngine;

public class TipUI : MonoBehaviour
{
    private Tween tween;
    void Start()
    {
       
    }

    void Update()
    {
    }
}
