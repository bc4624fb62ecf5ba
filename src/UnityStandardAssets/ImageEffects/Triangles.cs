/*
 * Builds and caches meshes of degenerate triangles, one per cell of a totalWidth by totalHeight
 * grid, with at most 21666 triangles per mesh. GetMeshes reuses the static cache while every mesh
 * still exists and the cell count is unchanged. Otherwise Cleanup destroys the old meshes and
 * GetMesh builds each chunk from its triangle offset.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    class Triangles
    {
        static Mesh[] meshes = null;
        static int currentTris;

        static bool HasMeshes()
        {
            if (meshes == null)
                return false;

            // Unity's overloaded null check treats destroyed meshes as null, so a destroyed chunk
            // forces a rebuild.
            for (int i = 0; i < meshes.Length; i++)
                if (null == meshes[i])
                    return false;

            return true;
        }

        static void Cleanup()
        {
            if (meshes == null)
                return;

            for (int i = 0; i < meshes.Length; i++)
                if (null != meshes[i])
                {
                    Object.DestroyImmediate(meshes[i]);
                    meshes[i] = null;
                }

            meshes = null;
        }

        static Mesh[] GetMeshes(int totalWidth, int totalHeight)
        {
            // Only the cell count is compared, so a 20 by 10 grid reuses meshes built for 10 by
            // 20.
            if (HasMeshes() && currentTris == (totalWidth * totalHeight))
                return meshes;

            Cleanup();

            int maxTris = 21666;
            int totalTris = totalWidth * totalHeight;
            currentTris = totalTris;

            // Example: 320 by 240 gives 76800 triangles, split into 4 meshes of 21666, 21666,
            // 21666 and 11802 triangles.
            int meshCount = Mathf.CeilToInt(1.0f * totalTris / (1.0f * maxTris));
            meshes = new Mesh[meshCount];

            int tris = 0;
            int meshIndex = 0;

            for (tris = 0; tris < totalTris; )
            {
                int meshTriCount = Mathf.FloorToInt(Mathf.Clamp((totalTris - tris), 0, maxTris));

				meshes[meshIndex] = GetMesh(meshTriCount, tris, totalWidth, totalHeight);
				meshIndex++;

				tris += maxTris;
            }
        

            return meshes;
        }

        static Mesh GetMesh(int triCount, int triOffset, int totalWidth, int totalHeight)
        {
			Mesh mesh = new Mesh();
			mesh.hideFlags = HideFlags.DontSave;

            Vector3[] verts = new Vector3[triCount * 3];
            Vector2[] uvs = new Vector2[triCount * 3];
            Vector2[] uv2 = new Vector2[triCount * 3];
            int[] tris = new int[triCount * 3];

            for (int i = 0; i < triCount; i++)
            {
                int i3 = i * 3;

                int quadIndex = (triOffset + i);

                // Cells are numbered row by row. With width 4 and height 2, index 5 gives x 0.25,
                // y 0.5 and position (-0.5, 0, 1).
                float x = Mathf.Floor(quadIndex % totalWidth) / totalWidth;
                float y = Mathf.Floor(quadIndex / totalWidth) / totalHeight;

                var position = new Vector3(x * 2.0f - 1.0f, y * 2.0f - 1.0f, 1.0f);
            
                // All three corners share one point. The uv corners (0,0), (1,0) and (0,1) tell
                // them apart, while uv2 carries the cell's coordinates.
                verts[i3] = position;
                verts[i3 + 1] = position;
                verts[i3 + 2] = position;

                uvs[i3] = new Vector2(0.0f, 0.0f);
                uvs[i3 + 1] = new Vector2(1.0f, 0.0f);
                uvs[i3 + 2] = new Vector2(0.0f, 1.0f);

                uv2[i3] = new Vector2(x, y);
                uv2[i3 + 1] = new Vector2(x, y);
                uv2[i3 + 2] = new Vector2(x, y);

                tris[i3] = i3;
                tris[i3 + 1] = i3 + 1;
                tris[i3 + 2] = i3 + 2;
            }

            mesh.vertices = verts;
            mesh.triangles = tris;
            mesh.uv = uvs;
            mesh.uv2 = uv2;

            return mesh;
        }
    }
}
