/*
 * The key type of ErrorMessages2 is ByteValue (ErrorMessages keys the same table by ByteValue).
 */
global using pr = ByteValue;
