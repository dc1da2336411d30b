/*
 * Adds nothing to ScreenHelper; the home scene uses its show and click event.
 */
using UnityEngine;

public class HomeScreenController : ScreenHelper
{

}
