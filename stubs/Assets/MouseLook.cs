// Stand-in for Unity's Standard Assets first-person look (UnityStandardAssets.Characters.FirstPerson.MouseLook): turns the body by Mouse X and the camera by Mouse Y.
using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	/// <summary>
	/// Init remembers the body's and camera's local rotations; each LookRotation turns the body
	/// about y by Mouse X * XSensitivity and the camera about x by -Mouse Y * YSensitivity, the
	/// camera kept between MinimumX and MaximumX degrees. While Active is false nothing turns.
	/// </summary>
	[Serializable]
	public class MouseLook
	{
		public float XSensitivity = 2f;
		public float YSensitivity = 2f;
		public bool clampVerticalRotation = true;
		public float MinimumX = -90f;
		public float MaximumX = 90f;
		public bool lockCursor = true;
		public bool Active = true;

		private Quaternion characterTargetRot = Quaternion.identity;
		private Quaternion cameraTargetRot = Quaternion.identity;
		private bool cursorIsLocked = true;

		public void Init(Transform character, Transform camera)
		{
			characterTargetRot = character.localRotation;
			cameraTargetRot = camera.localRotation;
		}

		public void LookRotation(Transform character, Transform camera)
		{
			if (!Active)
			{
				return;
			}
			float yRot = Input.GetAxis("Mouse X") * XSensitivity;
			float xRot = Input.GetAxis("Mouse Y") * YSensitivity;
			characterTargetRot = characterTargetRot * Quaternion.Euler(0f, yRot, 0f);
			cameraTargetRot = cameraTargetRot * Quaternion.Euler(-xRot, 0f, 0f);
			if (clampVerticalRotation)
			{
				cameraTargetRot = ClampRotationAroundXAxis(cameraTargetRot);
			}
			character.localRotation = characterTargetRot;
			camera.localRotation = cameraTargetRot;
		}

		/// <summary>With lockCursor, Escape frees the cursor and a left click locks it again.</summary>
		public void UpdateCursorLock()
		{
			if (!lockCursor)
			{
				return;
			}
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				cursorIsLocked = false;
			}
			else if (Input.GetKeyUp(KeyCode.Mouse0))
			{
				cursorIsLocked = true;
			}
			Cursor.lockState = cursorIsLocked ? CursorLockMode.Locked : CursorLockMode.None;
			Cursor.visible = !cursorIsLocked;
		}

		/// <summary>
		/// Keeps a rotation that only tilts about x within MinimumX..MaximumX. With the quaternion
		/// scaled to w = 1, x is tan(angle / 2).
		/// </summary>
		private Quaternion ClampRotationAroundXAxis(Quaternion q)
		{
			if (Math.Abs(q.w) < 1e-6f)
			{
				return q;
			}
			q.x /= q.w;
			q.y /= q.w;
			q.z /= q.w;
			q.w = 1f;
			double angleX = 2.0 * Math.Atan(q.x) * 180.0 / Math.PI;
			angleX = Math.Max(MinimumX, Math.Min(MaximumX, angleX));
			q.x = (float)Math.Tan(0.5 * angleX * Math.PI / 180.0);
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}
}
