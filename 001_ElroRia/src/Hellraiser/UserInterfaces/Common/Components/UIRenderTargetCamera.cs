/*
 * Shows objects one at a time to a render camera, keeping them on a stack: each new object hides
 * the previous top, and removing pops and destroys the top and shows the one below again. Setting
 * an object switches the camera on, and LateUpdate switches it off and discards its target texture
 * once the stack is empty.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.SkillSystem.Helpers;
using UnityEngine;


#pragma warning disable 414

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components {
	public class UIRenderTargetCamera : MonoBehaviour {
		[SerializeField]
		private Transform socketRoot;

		[SerializeField]
		private UnityEngine.Camera renderCamera;

		private readonly Stack<GameObject> objectsToRenderStack = new Stack<GameObject>();

		public void SetObjectToRender(GameObject pObject) {
			if (pObject == null) {
				return;
			}

			if (objectsToRenderStack.Count > 0) {
				objectsToRenderStack.Peek().SetActive(false);
			}

			if (renderCamera.enabled == false) {
				renderCamera.enabled = true;
			}

			// SetParent with worldPositionStays false keeps the zeroed local position, so the
			// object sits at the socket root.
			pObject.transform.localPosition = Vector3.zero;
			pObject.transform.SetParent(socketRoot, false);
			pObject.SetActive(true);

			if (objectsToRenderStack.Contains(pObject) == false) {
				objectsToRenderStack.Push(pObject);
			}

			LayerHelper.ChangeLayer(pObject, renderCamera.gameObject.layer);
		}

		public bool RemoveObjectFromRender() {
			if (objectsToRenderStack.Count <= 0) {
				return false;
			}

			GameObject objectToDelete = objectsToRenderStack.Pop();
			Destroy(objectToDelete);

			if (objectsToRenderStack.Count > 0) {
				objectsToRenderStack.Peek().SetActive(true);
			}

			return true;
		}

		private void LateUpdate() {
			if (objectsToRenderStack.Count == 0 && renderCamera.enabled) {
				if (renderCamera.targetTexture) {
					renderCamera.targetTexture.DiscardContents();
				}
				renderCamera.enabled = false;
			}
		}
	}
}
