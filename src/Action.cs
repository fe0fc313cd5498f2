/*
 * Lists the three body stances, from standing down to lying flat.
 */
using System;
public enum Action{
    Stand,
    Crouch,
    Prone
};
