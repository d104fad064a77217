/*
 * Screen shown once every question has been played; it adds nothing to ScreenBase.
 */
using UnityEngine;

public class GameCompleteScreen : ScreenBase
{
}
