/*
 * Declares a callback that receives a single key character.
 */
namespace BCracker
{
    public delegate void KeyHandler(char key);
    
}
