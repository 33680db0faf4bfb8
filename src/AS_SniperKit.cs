using UnityEngine;

//The sniper kit script
public static class AS_SniperKit
{
    //The environment setup, your custom environment
    public static AS_Environment Environment;

}
