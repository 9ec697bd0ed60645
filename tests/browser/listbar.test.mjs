// Browser tests of the control's client script: example/run serves example/Default.aspx,
// headless Debian chromium drives it. TEST_PORT sets the site's port (default 8230).
import { test, before, after } from 'node:test';
import assert from 'node:assert/strict';
import { spawn } from 'node:child_process';
import { mkdtempSync, rmSync } from 'node:fs';
import { tmpdir } from 'node:os';
import { join } from 'node:path';
import { fileURLToPath } from 'node:url';
import { chromium } from 'playwright-core';

const port = process.env.TEST_PORT || '8230';
const url = `http://127.0.0.1:${port}/Default.aspx`;
const profile = mkdtempSync(join(tmpdir(), 'lbar-chromium-'));
let site, context, page;
const errors = [];

before(async () => {
	site = spawn(fileURLToPath(new URL('../../example/run', import.meta.url)), [],
		{ env: { ...process.env, EXAMPLE_PORT: port }, detached: true, stdio: ['ignore', 'inherit', 'inherit'] });
	const end = Date.now() + 600000;
	for (;;) {
		assert.equal(site.exitCode, null, 'example/run stopped');
		try {
			if ((await fetch(url)).ok) break;
		} catch { }
		assert.ok(Date.now() < end, 'the example site did not start');
		await new Promise((r) => setTimeout(r, 2000));
	}
	context = await chromium.launchPersistentContext(profile, {
		executablePath: '/usr/bin/chromium', headless: true,
		args: ['--headless', '--no-sandbox', '--disable-gpu', '--disable-background-networking',
			'--disable-component-update', '--disable-sync', '--no-first-run'],
	});
	context.setDefaultTimeout(60000);
}, { timeout: 660000 });

after(async () => {
	if (context) await context.close();
	if (site && site.exitCode === null) {
		const gone = new Promise((r) => site.once('exit', r));
		process.kill(-site.pid, 'SIGTERM');
		await gone;
	}
	rmSync(profile, { recursive: true, force: true });
	assert.deepEqual(errors, [], 'script errors on the page');
});

async function open() {
	if (page) await page.close();
	page = await context.newPage();
	page.on('pageerror', (e) => errors.push(e.message));
	await page.goto(url);
	return page;
}

const events = () => page.textContent('#Events');
const shown = (id) => page.isVisible('#' + id);

// Runs fn (which makes the page post back) and waits for the page that the postback loads.
async function postBack(fn) {
	const [, r] = await Promise.all([page.waitForNavigation(), fn()]);
	await page.waitForLoadState();
	return r;
}

test('a click on a list bar group shows its items', { timeout: 120000 }, async () => {
	await open();
	assert.ok(await shown('Listbar1_Items_0'));
	assert.ok(!(await shown('Listbar1_Items_1')));
	// the click shows the group's items and buttons at once, then posts back (the server listens)
	const at = await postBack(() => page.evaluate(() => {
		document.getElementById('Listbar1_Group_1_bottom').click();
		return ['Listbar1_Items_0', 'Listbar1_Items_1', 'Listbar1_Group_1_top', 'Listbar1_Group_1_bottom']
			.map((id) => document.getElementById(id).style.display);
	}));
	assert.deepEqual(at, ['none', '', '', 'none']);
	assert.ok(await shown('Listbar1_Items_1'));
	assert.ok(!(await shown('Listbar1_Items_0')));
	assert.ok(await shown('Listbar1_Group_1_top'));
	assert.ok(!(await shown('Listbar1_Group_1_bottom')));
	assert.match(await events(), /GroupClicked: Notes/);
});

test('hover and click on an item switch its class; the click posts back', { timeout: 120000 }, async () => {
	await open();
	const id = 'Listbar1_0_Item_1';
	const item = await page.evaluate(() => {
		const it = window.Listbar1_groupsArray[0].Items[1];
		return { Class: it.Class, HoverClass: it.HoverClass, SelectedClass: it.SelectedClass };
	});
	assert.notEqual(item.HoverClass, item.Class);
	assert.notEqual(item.SelectedClass, item.Class);
	assert.equal(await page.getAttribute('#' + id, 'class'), item.Class);
	await page.hover('#' + id);
	assert.equal(await page.getAttribute('#' + id, 'class'), item.HoverClass);
	await page.mouse.move(0, 0);
	assert.equal(await page.getAttribute('#' + id, 'class'), item.Class);
	// the click paints the item selected, then posts back
	const clicked = await postBack(() => page.evaluate((id) => {
		document.getElementById(id).click();
		return document.getElementById(id).className;
	}, id));
	assert.equal(clicked, item.SelectedClass);
	assert.match(await events(), /ItemClicked: Sent Items/);
	assert.equal(await page.getAttribute('#' + id, 'class'), item.SelectedClass);
});

test('an explorer bar group collapses and expands, and the server hears it', { timeout: 120000 }, async () => {
	await open();
	assert.ok(await shown('Explorer1'));
	assert.ok(await shown('Explorer1_Group_0_items'));
	page.once('dialog', (d) => d.accept());
	await postBack(() => page.click('#Explorer1_Group_0_xpandImage'));
	assert.match(await events(), /GroupCollapsed: Tasks/);
	assert.ok(!(await shown('Explorer1_Group_0_items')));
	await postBack(() => page.click('#Explorer1_Group_0_xpandImage'));
	assert.match(await events(), /GroupExpanded: Tasks/);
	assert.ok(await shown('Explorer1_Group_0_items'));
});

test('a Before* handler that cancels stops the collapse', { timeout: 120000 }, async () => {
	await open();
	let asked = false;
	page.once('dialog', (d) => { asked = true; d.dismiss(); });
	await page.click('#Explorer1_Group_0_xpandImage');
	await page.waitForTimeout(500);
	assert.ok(asked);
	assert.ok(await shown('Explorer1_Group_0_items'));
	assert.equal(await page.evaluate(() => window.Explorer1_groupsArray[0].Expanded), true);
	assert.equal(await page.inputValue('[id="Explorer1_hidden"]'), '');
});

test('a group dragged to a new place keeps it after a postback', { timeout: 120000 }, async () => {
	await open();
	const first = () => page.evaluate(() =>
		document.getElementById('Explorer1_Group_0_group').parentNode.getElementsByTagName('table')[0].id);
	assert.equal(await first(), 'Explorer1_Group_0_group');
	const from = await page.locator('#Explorer1_Group_1_text').boundingBox();
	const to = await page.locator('#Explorer1_Group_0_header').boundingBox();
	await page.mouse.move(from.x + 10, from.y + from.height / 2);
	await page.mouse.down();
	await page.mouse.move(to.x + 10, to.y + 20, { steps: 5 });
	await page.mouse.move(to.x + 10, to.y + 2, { steps: 5 });
	await page.mouse.up();
	assert.equal(await first(), 'Explorer1_Group_1_group');
	await postBack(() => page.click('#Post'));
	assert.equal(await first(), 'Explorer1_Group_1_group');
});
