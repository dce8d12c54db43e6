/*
 * Declares a view controller that adds no members of its own to AViewController.
 */
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;

namespace Assets.ElroRia.Hellraiser.UserInterfaces.Header
{
	public class MainSharedHeader : AViewController
	{
	}
}
