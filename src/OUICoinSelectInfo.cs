/*
 * Empty component: its Start and Update hooks do nothing.
 */
using UnityEngine;

public class OUICoinSelectInfo : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
