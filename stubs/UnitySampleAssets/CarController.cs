// Stand-in for the sample assets' CarController: WP only turns it on and off, so it holds nothing.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
	}
}
