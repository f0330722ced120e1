//Stand-in for the engine's animation, sound, light, cameras and render assets (Unity is not on this machine); art is blank
using System;
using System.Collections.Generic;

namespace UnityEngine {

	//Plays states by hash; a played state ends after 1 s of game time. No state machine is rebuilt
	public class Animator : Behaviour {
		int state;
		float playedAt;

		public void Play (int stateNameHash) {
			state = stateNameHash;
			playedAt = Time.time;
		}

		public void Play (string stateName) {
			Play(StringToHash(stateName));
		}

		public static int StringToHash (string name) {
			int hash = unchecked((int)2166136261);
			foreach (char c in name) {
				hash = unchecked((hash ^ c) * 16777619);
			}
			return hash;
		}

		//Parameters lead to no transitions here
		public void SetTrigger (string name) {
		}

		public void SetBool (string name, bool value) {
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { nameHash = Time.time - playedAt < 1f ? state : 0 };
		}
	}

	public struct AnimatorStateInfo {
		public int nameHash;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1f;
	}

	public class Light : Behaviour {
		public float intensity = 1f;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		//The first active camera tagged MainCamera
		public static Camera main {
			get { return Engine.active<Camera>().Find(c => c.CompareTag("MainCamera")); }
		}

		//Perspective, in pixels of the screen; z is the depth in front of the camera
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = Quaternion.inverse(transform.rotation) * (position - transform.position);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((local.x / (local.z * tan * aspect) + 1f) / 2f * Screen.width, (local.y / (local.z * tan) + 1f) / 2f * Screen.height, local.z);
		}
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class MeshRenderer : Renderer {
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];

		//Each instance's vertices moved by its transform, joined
		public void CombineMeshes (CombineInstance[] combine) {
			List<Vector3> joined = new List<Vector3>();
			foreach (CombineInstance part in combine) {
				foreach (Vector3 v in part.mesh.vertices) {
					joined.Add(part.transform.MultiplyPoint(v));
				}
			}
			vertices = joined.ToArray();
		}
	}

	public struct CombineInstance {
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class Material : Object {
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material (Shader shader) {
		}

		public void SetTexture (string propertyName, Texture texture) {
			textures[propertyName] = texture;
		}

		public Texture GetTexture (string propertyName) {
			Texture texture;
			return textures.TryGetValue(propertyName, out texture) ? texture : null;
		}
	}

	public class Shader : Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
		}
	}

	public class RenderTexture : Texture {
	}

	//The renderer is not rebuilt: a blit takes the material and does no more
	public static class Graphics {
		public static void Blit (RenderTexture source, RenderTexture dest, Material mat) {
		}
	}
}
