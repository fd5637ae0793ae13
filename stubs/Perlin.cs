// Replacement for Perlin, the noise class (outside code that no registry serves): own gradient
// noise, deterministic and smooth.
using System;
using UnityEngine;

public static class Perlin
{
    /// <summary>
    /// Noise in 0..1, centred on 0.5.
    /// </summary>
    public static float Noise(Vector2 p) => Math.Clamp(0.5f + 0.5f * Noise(p.x, p.y, 0), 0, 1);

    public static float Fbm(float x, int octaves) => Fbm(new Vector3(x, 0, 0), octaves);

    /// <summary>
    /// The sum of octaves of noise centred on 0, each at double the frequency and half the weight
    /// of the one before.
    /// </summary>
    public static float Fbm(Vector3 p, int octaves)
    {
        float sum = 0;
        float weight = 1;
        for (int i = 0; i < octaves; i++)
        {
            sum += weight * Noise(p.x, p.y, p.z);
            p = p * 2;
            weight *= 0.5f;
        }
        return sum;
    }

    // Blends the contributions of the eight lattice corners around the point, in about -1..1.
    static float Noise(float x, float y, float z)
    {
        int ix = (int)Math.Floor(x);
        int iy = (int)Math.Floor(y);
        int iz = (int)Math.Floor(z);
        float fx = x - ix;
        float fy = y - iy;
        float fz = z - iz;
        float u = Fade(fx);
        float v = Fade(fy);
        float w = Fade(fz);
        float sum = 0;
        for (int c = 0; c < 8; c++)
        {
            int cx = c & 1;
            int cy = (c >> 1) & 1;
            int cz = c >> 2;
            float weight = (cx == 1 ? u : 1 - u) * (cy == 1 ? v : 1 - v) * (cz == 1 ? w : 1 - w);
            sum += weight * Gradient(ix + cx, iy + cy, iz + cz, fx - cx, fy - cy, fz - cz);
        }
        return sum * Scale;
    }

    const float Scale = 1.2f;

    // Rises from 0 to 1 with no slope or curvature at either end, so the blend is smooth.
    static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);

    // A hash of the corner gives its gradient, each part in -1..1, dotted with the offset.
    static float Gradient(int x, int y, int z, float dx, float dy, float dz)
    {
        uint h = (uint)(x * 73856093 ^ y * 19349663 ^ z * 83492791);
        h ^= h >> 15;
        h *= 0x2c1b3c6d;
        h ^= h >> 12;
        return Part(h) * dx + Part(h >> 8) * dy + Part(h >> 16) * dz;
    }

    static float Part(uint h) => (h & 255) / 127.5f - 1;
}
