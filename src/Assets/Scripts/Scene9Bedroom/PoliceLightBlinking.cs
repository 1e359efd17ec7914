/*
 * Animates a SpriteRenderer by stepping through the serialized sprite list, one frame each time
 * more than 0.25 seconds have built up, and wrapping to index 0 after the last sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Scene9Bedroom
{
    public class PoliceLightBlinking : MonoBehaviour
    {
        [SerializeField] private List<Sprite> sprites;
        
        private float timer;
        private int spriteCounter;

        private void Update()
        {
            timer += Time.deltaTime;
            if (!(timer > 0.25f)) return;
            timer = 0;
            spriteCounter++;
            // The counter grows before use, so the first frame shown is index 1; with three
            // sprites it goes 1, 2, then 3 wraps to 0.
            if (spriteCounter >= sprites.Count) spriteCounter = 0;
            GetComponent<SpriteRenderer>().sprite = sprites[spriteCounter];
        }   
    }   
}
