/*
 * Declares an empty internal class with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins;
internal class FinishVideoReward 
{
}
