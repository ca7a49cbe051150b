/*
 * Handler: an operator of the TemplateEngine, kept by name in its handler table and run when the
 * engine meets that name.
 */
internal delegate void Handler();
