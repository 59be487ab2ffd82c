using UnityEngine;

class Noise{

	Vector2 seed;
	float speed;

	public Noise(float speed)
	{
		seed = new Vector2(Random.value, Random.value);
		this.speed = speed;
	}

	//Returns the current noise value [-1, 1] at t seconds from the last call of Update
	public float Update()
	{
		seed += Vector2.one * speed * Time.deltaTime;
		// PerlinNoise gives roughly 0 to 1, so *2-1 maps it to about -1 to 1.
		return Mathf.PerlinNoise(seed.x, seed.y)*2-1;
	}
}
