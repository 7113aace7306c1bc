/*
 * Tracks damage to a player's base and ends the match. Health starts at zero and rises by 2 for
 * each opposing unit that enters the trigger. While it is at most 16 it drives the health bar
 * animator. Past 16 it spawns the fanfare and loads the other player's win scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InboxScript : MonoBehaviour
{
	public GameObject healthbar;
	public GameObject particle;
	public GameObject fanfare;
	public GameObject sfxHPDamaged;

	private Animator anim;
	private float health;
	private bool attacked;
	private int frameCount;
	private int oldFrameCount;

	// Start is called before the first frame update
	void Start()
	{
		oldFrameCount = Time.frameCount;
		anim = healthbar.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update()
	{
		// Nine hits give 18, the first value past 16.
		if (health <= 16)
		{
			anim.SetFloat("HP", health);
		}
        else
        {
			if (this.tag == "Player1")
            {
				Instantiate(fanfare);
				SceneManager.LoadScene("PlayerTwoWins");
            }
			else
            {
				Instantiate(fanfare);
				SceneManager.LoadScene("PlayerOneWins");
            }
        }
	}

    private void OnTriggerEnter2D(Collider2D col)
    {
		if (this.tag == "Player1")
		{
			if (col.tag == "virus2")
			{
				health += 2;
				Instantiate(sfxHPDamaged);
				Destroy(col.gameObject);
				Instantiate(particle, this.transform.position, this.transform.rotation);
			}
		}
		else if (this.tag == "Player2")
        {
			if (col.tag == "virus")
			{
				health += 2;
				Instantiate(sfxHPDamaged);
				Destroy(col.gameObject);
				Instantiate(particle, this.transform.position, this.transform.rotation);
			}
		}
    }
}
