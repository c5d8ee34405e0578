/*
 * Serializable pair of name and trigger-id string arrays, with no behaviour.
 */
using System;

[Serializable] public class FindGameObjectNamedAndBroadCastTriggerId
{
    public string[] FindGameObjectNamed;
    public string[] BroadCastTriggerId;

    public FindGameObjectNamedAndBroadCastTriggerId () {
	}
}
