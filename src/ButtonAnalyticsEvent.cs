/*
 * Holds the button name and location that AnalyticsEventManager reports on click.
 */
using UnityEngine;

public class ButtonAnalyticsEvent : MonoBehaviour
{    
    public ButtonName Name;
    public ButtonLocation Location;
}
